/*
 * Lists outline shapes for a floating topic, from none and basic geometry through flowchart-style
 * shapes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public enum MmFloatingTopicShape
	{
		/// <summary>
		/// Numbering starts at 1, so mmFloatingTopicShapeDocument is 16; shape names match other
		/// shape enums but their numbers differ.
		/// </summary>
		mmFloatingTopicShapeNone = 1,
		mmFloatingTopicShapeRectangle,
		mmFloatingTopicShapeRoundedRectangle,
		mmFloatingTopicShapeOval,
		mmFloatingTopicShapeHighlight,
		mmFloatingTopicShapeImage,
		mmFloatingTopicShapeHexagon,
		mmFloatingTopicShapeOctagon,
		mmFloatingTopicShapeCircle,
		mmFloatingTopicShapeLine,
		mmFloatingTopicShapeDiamond,
		mmFloatingTopicShapeCapsule,
		mmFloatingTopicShapeData,
		mmFloatingTopicShapeDatabase,
		mmFloatingTopicShapePredefinedProcess,
		mmFloatingTopicShapeDocument
	}
}
