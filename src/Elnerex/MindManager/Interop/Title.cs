/*
 * Title of a topic, reached through Topic.Title, with settable text and a settable read-only flag.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("B78A3223-5038-9672-1CCA-1303F776159B")]
	public interface Title
	{
		string Text
		{
			[DispId(1)]
			get;
			[DispId(1)]
			set;
		}

		bool ReadOnly
		{
			[DispId(2)]
			get;
			[DispId(2)]
			set;
		}
	}
}
