/*
 * A control from a Controls collection, with its own child Controls; it can be cleared or deleted.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("A1595ABB-B4C3-A326-636D-D178757CD6C1")]
	public interface Control
	{
		Controls Controls
		{
			[DispId(3)]
			get;
		}

		[DispId(4)]
		void RemoveAllItems();

		[DispId(5)]
		void Delete();
	}
}
