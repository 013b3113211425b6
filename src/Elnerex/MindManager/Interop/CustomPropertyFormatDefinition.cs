/*
 * Format of a custom property, returned by both CustomProperty and CustomPropertyDefinition; its
 * format type is settable.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("6F1ECEA6-2E0A-B369-51DB-A55BC4A5C3F7")]
	public interface CustomPropertyFormatDefinition
	{
		MmCustomPropertyFormatType FormatType
		{
			[DispId(1)]
			get;
			[DispId(1)]
			set;
		}
	}
}
