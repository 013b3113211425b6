using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[TypeIdentifier("1e1d4af9-6640-49c1-a33b-8ce8b47c9785", "Elnerex.MindManager.Interop.MmCustomPropertyFormatType")]
	public enum MmCustomPropertyFormatType
	{
		mmCustomPropertyFormatTypeText,
		mmCustomPropertyFormatTypeColor,
		mmCustomPropertyFormatTypeDate,
		mmCustomPropertyFormatTypeTime,
		mmCustomPropertyFormatTypeDateAndTime,
		mmCustomPropertyFormatTypeMaskedField,
		mmCustomPropertyFormatTypeMultiLineText,
		mmCustomPropertyFormatTypeBoolean,
		mmCustomPropertyFormatTypeInteger,
		mmCustomPropertyFormatTypeCurrency,
		mmCustomPropertyFormatTypePercentage,
		mmCustomPropertyFormatTypeFileOrFolderLink,
		mmCustomPropertyFormatTypeList,
		mmCustomPropertyFormatTypeReal,
		mmCustomPropertyFormatTypeCustom
	}
}
