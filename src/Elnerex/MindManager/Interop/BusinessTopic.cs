/*
 * Business-type link of a topic, reached through Topic.BusinessTopic; the type URI and the
 * variation URI can each be read and written.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("0A7573D4-5843-D94B-CCE4-7599C8FA5A52")]
	public interface BusinessTopic
	{
		string BusinessTypeUri
		{
			[DispId(1)]
			get;
			[DispId(1)]
			set;
		}

		string BusinessTypeVariationUri
		{
			[DispId(2)]
			get;
			[DispId(2)]
			set;
		}

		[DispId(3)]
		void Refresh();
	}
}
