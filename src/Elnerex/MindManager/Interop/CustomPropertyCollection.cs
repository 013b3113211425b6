/*
 * Enumerable CustomProperty objects; foreach binds to GetEnumerator under the COM enumerator
 * DispId -4.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("BFC05FF8-1E33-52B3-808F-2F33C092DE24")]
	public interface CustomPropertyCollection : IEnumerable
	{
		[DispId(-4)]
		new IEnumerator GetEnumerator();
	}
}
