/*
 * Lists outline shapes for a standard topic, from none and line through flowchart-style shapes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public enum MmStandardTopicShape
	{
		/// <summary>
		/// Numbering starts at 1, so mmStandardTopicShapeDocument is 15.
		/// </summary>
		mmStandardTopicShapeNone = 1,
		mmStandardTopicShapeLine,
		mmStandardTopicShapeRectangle,
		mmStandardTopicShapeRoundedRectangle,
		mmStandardTopicShapeHexagon,
		mmStandardTopicShapeOctagon,
		mmStandardTopicShapeCircle,
		mmStandardTopicShapeOval,
		mmStandardTopicShapeImage,
		mmStandardTopicShapeDiamond,
		mmStandardTopicShapeCapsule,
		mmStandardTopicShapeData,
		mmStandardTopicShapeDatabase,
		mmStandardTopicShapePredefinedProcess,
		mmStandardTopicShapeDocument
	}
}
