/*
 * Enumerable open documents. Add creates a document and Open loads a file; both are visible by
 * default, and Open's password defaults to empty.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("F28128B3-8EFB-C613-4DC4-0751EE21FD29")]
	public interface Documents : IEnumerable
	{
		[DispId(-4)]
		new IEnumerator GetEnumerator();

		[DispId(1)]
		Document Add(bool pVisible = true);

		[DispId(2)]
		Document Open(string pFileName, string pPassword = "", bool pVisible = true);
	}
}
