/*
 * Lists the formats a custom property value can use, such as text, dates, numbers, file links and
 * lists.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public enum MmCustomPropertyFormatType
	{
		/// <summary>
		/// There is no explicit start value, so Text is 0 and Custom is 14; member order fixes each
		/// numeric code.
		/// </summary>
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
