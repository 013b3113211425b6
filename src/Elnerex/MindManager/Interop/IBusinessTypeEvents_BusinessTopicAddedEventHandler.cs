/*
 * Handler type for BusinessTopicAdded, receiving a Document and a Topic.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public delegate void IBusinessTypeEvents_BusinessTopicAddedEventHandler(Document pDocument, Topic pTopic);
}
