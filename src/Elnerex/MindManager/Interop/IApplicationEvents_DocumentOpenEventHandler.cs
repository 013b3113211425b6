/*
 * Handler type for Application.DocumentOpen, receiving the opened Document.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public delegate void IApplicationEvents_DocumentOpenEventHandler(Document pDocument);
}
