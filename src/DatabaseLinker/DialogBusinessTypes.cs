using System;
using System.Windows.Forms;

namespace DatabaseLinker
{
	internal partial class DialogBusinessTypes : Form
	{
		public bool IsEnabled { get; private set; }
		public DialogBusinessTypes() { }
	}
}
