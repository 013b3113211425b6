using System;
using System.Windows.Forms;

namespace DatabaseLinker
{
	internal partial class DialogExport : Form
	{
		public Configuration Configuration { get; private set; }
		public string FileName { get; private set; }
		public DialogExport(Elnerex.MindManager.Interop.Application application) { }
	}
}
