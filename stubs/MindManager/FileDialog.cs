// Stand-in for MindManager: the file dialog, shown as a WinForms open file dialog
using System.Collections;
using I = Elnerex.MindManager.Interop;
using WF = System.Windows.Forms;

namespace MindManager
{
	// Each filter is "description|extensions"
	public class FileDialogFilters : Items<string>, I.FileDialogFilters
	{
		public void Add(string pDescription, string pExtensions) => L.Add(pDescription + "|" + pExtensions);
		public void Delete(int pIndex) => L.RemoveAt(pIndex - 1);
	}

	public class FileDialog : I.FileDialog
	{
		readonly FileDialogFilters _filters = new FileDialogFilters();
		string[] _selected = new string[0];

		public I.FileDialogFilters Filters => _filters;
		public string ButtonName { get; set; } = "";
		public bool AllowMultiSelect { get; set; }
		public bool PreviewPane { get; set; }
		public string Title { get; set; } = "";
		public string InitialFileName { get; set; } = "";
		public IEnumerable SelectedItems => _selected;

		public void Reset()
		{
			_filters.L.Clear();
			_selected = new string[0];
		}

		// 1 for OK, 0 for Cancel
		public int Show()
		{
			using (WF.OpenFileDialog dialog = new WF.OpenFileDialog { Multiselect = AllowMultiSelect, Filter = string.Join("|", _filters.L), Title = Title, FileName = InitialFileName })
			{
				if (dialog.ShowDialog() != WF.DialogResult.OK)
					return 0;
				_selected = dialog.FileNames;
				return 1;
			}
		}
	}
}
