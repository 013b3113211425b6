/*
 * Enumerable registry of business types. AddBusinessType takes a URI and an image path, and
 * RemoveBusinessType takes the same URI.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("C5DA1ACF-2FBD-3211-690D-A38BA37B3E85")]
	public interface BusinessTypeRegistry : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard COM enumerator id, and foreach binds to this method.
		/// </summary>
		[DispId(-4)]
		new IEnumerator GetEnumerator();

		[DispId(1)]
		BusinessType AddBusinessType(string pUri, string pImagePath);

		[DispId(2)]
		void RemoveBusinessType(string pUri);
	}
}
