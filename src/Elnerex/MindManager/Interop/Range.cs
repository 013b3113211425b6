/*
 * Enumerable topics returned by IDocument.Range; foreach uses GetEnumerator under DispId -4.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("87BA2ECC-8B69-15E8-BD6F-5089918229FD")]
	public interface Range : IEnumerable
	{
		[DispId(-4)]
		new IEnumerator GetEnumerator();
	}
}
