/*
 * Task pane created by TaskPanes.Add; its visibility is settable, and Delete removes it.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("C69F0837-EFC6-57DB-E8A2-7C92A2568A8F")]
	public interface TaskPane
	{
		bool Visible
		{
			[DispId(3)]
			get;
			[DispId(3)]
			set;
		}

		[DispId(4)]
		void Delete();
	}
}
