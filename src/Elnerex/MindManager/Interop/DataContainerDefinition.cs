/*
 * Data container definition of a business type. It exposes the property definitions and raises
 * editor start and submit events.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("A82C3D27-D4A7-9B1F-8E0C-2419D356AC9F")]
	public interface DataContainerDefinition
	{
		CustomPropertiesDefinition CustomPropertiesDefinition
		{
			[DispId(1)]
			get;
		}

		event IDataContainerDefinitionEvents_StartEditorEventHandler StartEditor;

		event IDataContainerDefinitionEvents_SubmitEditorEventHandler SubmitEditor;
	}
}
