/*
 * Document object linking two other document objects; it also exposes its callout topics as
 * ITopics.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("FBC97786-AF4B-F30D-C5B0-7809A950792C")]
	public interface Relationship : DocumentObject
	{
		DocumentObject ConnectedObject1
		{
			[DispId(1)]
			get;
		}

		DocumentObject ConnectedObject2
		{
			[DispId(2)]
			get;
		}

		ITopics AllCalloutTopics
		{
			[DispId(3)]
			get;
		}
	}
}
