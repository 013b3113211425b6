/*
 * A business type as returned by BusinessTypeRegistry.AddBusinessType. Uri is read-only, while the
 * tooltip and the integer UI-disable mask are settable. It also gives its variations, its
 * context-menu Controls and its data container definition.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("A08FAAEB-39B5-6C25-4597-E7135858BF0B")]
	public interface BusinessType
	{
		string Uri
		{
			[DispId(1)]
			get;
		}

		string ToolTip
		{
			[DispId(2)]
			get;
			[DispId(2)]
			set;
		}

		int DisableUiMask
		{
			[DispId(3)]
			get;
			[DispId(3)]
			set;
		}

		BusinessTypeVariations Variations
		{
			[DispId(4)]
			get;
		}

		Controls ContextMenu
		{
			[DispId(5)]
			get;
		}

		DataContainerDefinition DataContainerDefinition
		{
			[DispId(6)]
			get;
		}

		/// <summary>
		/// Handlers receive the Document and the Topic involved.
		/// </summary>
		event IBusinessTypeEvents_BusinessTopicAddedEventHandler BusinessTopicAdded;

		event IBusinessTypeEvents_RefreshEventHandler Refresh;
	}
}
