/*
 * Adds an options page from a window handle, passed as int, and a caption.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("CF9ABF94-49C3-4854-524B-DB54E9284601")]
	public interface OptionsPages
	{
		[DispId(1)]
		OptionsPage Add(int hWnd, string pCaption);
	}
}
