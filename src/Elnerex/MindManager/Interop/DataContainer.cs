/*
 * Data container of a topic, reached through Topic.DataContainer; it gives custom property values
 * and a settable Visible flag.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("6BD2AE3B-0C90-C088-CE72-60F2957F9E35")]
	public interface DataContainer
	{
		CustomProperties CustomProperties
		{
			[DispId(1)]
			get;
		}

		bool Visible
		{
			[DispId(2)]
			get;
			[DispId(2)]
			set;
		}
	}
}
