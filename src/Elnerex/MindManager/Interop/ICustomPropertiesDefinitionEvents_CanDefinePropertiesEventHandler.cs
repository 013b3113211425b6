/*
 * Handler type whose out parameter must be assigned before the handler returns.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public delegate void ICustomPropertiesDefinitionEvents_CanDefinePropertiesEventHandler(out bool pCanDefineProperties);
}
