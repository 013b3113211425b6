/*
 * Add-in command created by Commands.Add. Caption, tooltip and image path are settable, the
 * registered names are read-only, and Delete removes the command.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("EE97BE03-CB04-119A-F450-14D815621CE1")]
	public interface Command
	{
		string RegisteredAddInName
		{
			[DispId(1)]
			get;
		}

		string RegisteredName
		{
			[DispId(2)]
			get;
		}

		string Caption
		{
			[DispId(3)]
			get;
			[DispId(3)]
			set;
		}

		string ToolTip
		{
			[DispId(4)]
			get;
			[DispId(4)]
			set;
		}

		string ImagePath
		{
			[DispId(5)]
			get;
			[DispId(5)]
			set;
		}

		[DispId(6)]
		void Delete();

		/// <summary>
		/// Handlers may change the enabled and checked flags, which are passed by reference.
		/// </summary>
		event ICommandEvents_UpdateStateEventHandler UpdateState;

		event ICommandEvents_ClickEventHandler Click;
	}
}
