/*
 * Registers a control-strip type by URI, image path and command-bar flag; unregistering takes the
 * same URI.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("1D1C5B23-CD26-F3CA-8A04-89660809C64B")]
	public interface ControlStripTypeRegistry
	{
		[DispId(1)]
		ControlStripType RegisterControlStripType(string pUri, string pImagePath, bool pShowCommandBar);

		[DispId(2)]
		void UnRegisterControlStripType(string pUri);
	}
}
