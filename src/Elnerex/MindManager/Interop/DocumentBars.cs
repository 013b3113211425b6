/*
 * Enumerable bars of a document; Add wraps a window handle, passed as int, in a new DocumentBar.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("B5CF5F40-252F-3883-36F7-D6B27DD4DDE7")]
	public interface DocumentBars : IEnumerable
	{
		[DispId(-4)]
		new IEnumerator GetEnumerator();

		[DispId(1)]
		DocumentBar Add(int hWnd, bool pResizable);
	}
}
