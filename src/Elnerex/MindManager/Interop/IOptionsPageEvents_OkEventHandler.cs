/*
 * Parameterless handler type for the Ok event of an OptionsPage.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public delegate void IOptionsPageEvents_OkEventHandler();
}
