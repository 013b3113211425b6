/*
 * COM class interface of a document; all of its members come from IDocument.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("09453598-09DA-D1FB-F3DE-A1C95A0DA951")]
	public interface Document : IDocument
	{
	}
}
