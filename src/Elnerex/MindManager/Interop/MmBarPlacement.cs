/*
 * Enumerates the four edges where a bar can be placed, numbered 1 to 4.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public enum MmBarPlacement
	{
		mmBarPlacementLeft = 1,
		mmBarPlacementTop,
		mmBarPlacementRight,
		mmBarPlacementBottom
	}
}
