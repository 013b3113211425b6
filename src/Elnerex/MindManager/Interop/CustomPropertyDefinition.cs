/*
 * Definition returned by AddCustomPropertyDefinition; Basic is settable, and Format gives a format
 * definition whose type is settable.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("583E9C2B-5550-0B1D-8A67-41E9B53F7112")]
	public interface CustomPropertyDefinition
	{
		bool Basic
		{
			[DispId(3)]
			get;
			[DispId(3)]
			set;
		}

		CustomPropertyFormatDefinition Format
		{
			[DispId(4)]
			get;
		}
	}
}
