using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[TypeIdentifier("1e1d4af9-6640-49c1-a33b-8ce8b47c9785", "Elnerex.MindManager.Interop.MmDocumentObjectType")]
	public enum MmDocumentObjectType
	{
		mmDocumentObjectTypeUnknown,
		mmDocumentObjectTypeTopic,
		mmDocumentObjectTypeBoundary,
		mmDocumentObjectTypeRelationship
	}
}
