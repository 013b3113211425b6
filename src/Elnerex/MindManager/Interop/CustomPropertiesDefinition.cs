/*
 * Holds a data container definition's property definitions and raises two query events whose
 * handlers answer through parameters.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("84C84775-72A5-6D45-5C4C-62E7D1F14F22")]
	public interface CustomPropertiesDefinition
	{
		CustomPropertyDefinitionCollection CustomPropertyDefinitionCollection
		{
			[DispId(1)]
			get;
		}

		/// <summary>
		/// Handlers must assign pCanDefineProperties before returning, because it is an out
		/// parameter.
		/// </summary>
		event ICustomPropertiesDefinitionEvents_CanDefinePropertiesEventHandler CanDefineProperties;

		event ICustomPropertiesDefinitionEvents_CanShowBasicOrAllPropertiesEventHandler CanShowBasicOrAllProperties;
	}
}
