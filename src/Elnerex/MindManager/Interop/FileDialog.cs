/*
 * Dialog obtained from Application.GetFileDialog. Filters, button name, multi-select, preview
 * pane, title and initial file name are settable. Show returns an int, and SelectedItems is an
 * untyped IEnumerable whose items must be cast.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("224A9FA3-1972-536B-B6FF-BBDBE9CE3BB6")]
	public interface FileDialog
	{
		FileDialogFilters Filters
		{
			[DispId(1)]
			get;
		}

		string ButtonName
		{
			[DispId(2)]
			get;
			[DispId(2)]
			set;
		}

		bool AllowMultiSelect
		{
			[DispId(3)]
			get;
			[DispId(3)]
			set;
		}

		bool PreviewPane
		{
			[DispId(4)]
			get;
			[DispId(4)]
			set;
		}

		string Title
		{
			[DispId(5)]
			get;
			[DispId(5)]
			set;
		}

		string InitialFileName
		{
			[DispId(6)]
			get;
			[DispId(6)]
			set;
		}

		IEnumerable SelectedItems
		{
			[DispId(7)]
			get;
		}

		[DispId(8)]
		void Reset();

		[DispId(9)]
		int Show();
	}
}
