/*
 * Delegate type for handlers of a transaction's Execute event; each handler receives the Document
 * involved.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public delegate void ITransactionEvents_ExecuteEventHandler([In][MarshalAs(UnmanagedType.Interface)] Document pDocument);
}
