/*
 * Flag bits, each a distinct power of two, so that 1 | 4 gives 5.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public enum MmUiMaskBits
	{
		mmDisableBusinessTypeDrop = 1,
		mmDisableBusinessTypeConvert = 2,
		mmDisableExtendedContextMenu = 4
	}
}
