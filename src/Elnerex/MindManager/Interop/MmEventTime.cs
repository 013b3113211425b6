/*
 * Marks whether an event fires before or after its action (values 1 and 2).
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public enum MmEventTime
	{
		mmEventTimeBefore = 1,
		mmEventTimeAfter
	}
}
