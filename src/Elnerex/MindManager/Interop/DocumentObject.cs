/*
 * Base of Topic and Relationship: it reports the object's type and hands out attributes per
 * namespace.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("833A56FA-5E48-8C4C-1AE8-56799F56A6BD")]
	public interface DocumentObject
	{
		MmDocumentObjectType Type
		{
			[DispId(1)]
			get;
		}

		[DispId(2)]
		CustomAttributes GetAttributes(string pNamespace);
	}
}
