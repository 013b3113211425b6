/*
 * Creates a business-type variation from a URI and an image path and returns it.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("015B1572-02ED-955C-512F-3B75F5C36EC8")]
	public interface BusinessTypeVariations
	{
		[DispId(1)]
		BusinessTypeVariation AddVariation(string pUri, string pImagePath);
	}
}
