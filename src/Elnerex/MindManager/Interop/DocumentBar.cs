/*
 * Bar in a document, created by DocumentBars.Add from a window handle. Placement, size and
 * visibility are read and set, and Delete removes the bar.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("5A99E6A0-768C-8371-7550-7C5ACCEA0747")]
	public interface DocumentBar
	{
		MmBarPlacement BarPlacement
		{
			[DispId(2)]
			get;
			[DispId(2)]
			set;
		}

		System.Drawing.Size Size
		{
			[DispId(3)]
			get;
			[DispId(3)]
			set;
		}

		bool IsVisible
		{
			[DispId(4)]
			get;
			[DispId(4)]
			set;
		}

		[DispId(5)]
		void Delete();
	}
}
