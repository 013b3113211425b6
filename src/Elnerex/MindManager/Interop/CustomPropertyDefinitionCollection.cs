/*
 * Adds a custom property definition under a URI and a name and returns it.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("5AB45692-8738-CEE2-28B1-7E3D686FEC87")]
	public interface CustomPropertyDefinitionCollection
	{
		[DispId(1)]
		CustomPropertyDefinition AddCustomPropertyDefinition(string pUri, string pName);
	}
}
