/*
 * Handler type for UpdateState; the flags are passed by reference back to the caller.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public delegate void ICommandEvents_UpdateStateEventHandler(ref bool pEnabled, ref bool pChecked);
}
