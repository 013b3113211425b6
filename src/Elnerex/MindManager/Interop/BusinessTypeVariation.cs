/*
 * Variation of a business type, created by AddVariation, with only a settable tooltip.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("25301B1E-F0B6-AA9D-E3A8-3E79BF8E3E6A")]
	public interface BusinessTypeVariation
	{
		string ToolTip
		{
			[DispId(2)]
			get;
			[DispId(2)]
			set;
		}
	}
}
