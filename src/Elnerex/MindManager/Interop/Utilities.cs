/*
 * Helper from Application.Utilities; GetSystemColor maps an MmSystemColor value to an int color.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("CEBA282B-7418-B7F1-9979-8B645E1CBA56")]
	public interface Utilities
	{
		[DispId(1)]
		int GetSystemColor(MmSystemColor pColor);
	}
}
