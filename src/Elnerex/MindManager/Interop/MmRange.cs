/*
 * Selects which objects a range covers: all of them, or only topics, boundaries or relationships.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public enum MmRange
	{
		mmRangeAll = 1,
		mmRangeAllTopics,
		mmRangeAllBoundaries,
		mmRangeAllRelationships
	}
}
