/*
 * Handler type for StartEditor; it gets the topic and must assign pCancel.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public delegate void IDataContainerDefinitionEvents_StartEditorEventHandler(Topic pTopic, out bool pCancel);
}
