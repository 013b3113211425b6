/*
 * Classifies a map object as a topic, boundary or relationship, with Unknown as the zero default.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public enum MmDocumentObjectType
	{
		mmDocumentObjectTypeUnknown,
		mmDocumentObjectTypeTopic,
		mmDocumentObjectTypeBoundary,
		mmDocumentObjectTypeRelationship
	}
}
