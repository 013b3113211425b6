using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[TypeIdentifier("1e1d4af9-6640-49c1-a33b-8ce8b47c9785", "Elnerex.MindManager.Interop.MmFloatingTopicShape")]
	public enum MmFloatingTopicShape
	{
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
