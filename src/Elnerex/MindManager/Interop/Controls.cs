/*
 * Adds a button bound to a Command, or a captioned popup menu, at an index; each call returns the
 * new Control.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("24B6472F-CFA5-9CDD-D3F7-BBC326582B5F")]
	public interface Controls
	{
		[DispId(1)]
		Control AddButton(Command pCommand, int pIndex);

		[DispId(2)]
		Control AddPopupMenu(string pCaption, int pIndex);
	}
}
