/*
 * Lists the outline shapes a callout topic can take, from none and balloons through
 * flowchart-style shapes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public enum MmCalloutTopicShape
	{
		/// <summary>
		/// Numbering starts at 1 and rises by one, so mmCalloutTopicShapeDocument is 17; reordering
		/// members changes the numbers passed over COM.
		/// </summary>
		mmCalloutTopicShapeNone = 1,
		mmCalloutTopicShapeCalloutLine,
		mmCalloutTopicShapeRectangleBalloon,
		mmCalloutTopicShapeRoundedRectangleBalloon,
		mmCalloutTopicShapeOvalBalloon,
		mmCalloutTopicShapeThoughtBubble,
		mmCalloutTopicShapeHighlight,
		mmCalloutTopicShapeImage,
		mmCalloutTopicShapeRectangle,
		mmCalloutTopicShapeHexagon,
		mmCalloutTopicShapeOctagon,
		mmCalloutTopicShapeDiamond,
		mmCalloutTopicShapeCapsule,
		mmCalloutTopicShapeData,
		mmCalloutTopicShapeDatabase,
		mmCalloutTopicShapePredefinedProcess,
		mmCalloutTopicShapeDocument
	}
}
