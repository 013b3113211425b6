/*
 * Selects the kind of file dialog: open, save-as, file picker or folder picker, numbered 1 to 4.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public enum MmFileDialogType
	{
		mmFileDialogOpen = 1,
		mmFileDialogSaveAs,
		mmFileDialogFilePicker,
		mmFileDialogFolderPicker
	}
}
