/*
 * Adds a task pane from a window handle passed as int, a caption and an image path.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("EB334F71-D391-40A8-E095-18AB06DE1633")]
	public interface TaskPanes
	{
		[DispId(1)]
		TaskPane Add(int hWnd, string pCaption, string pImagePath);
	}
}
