using System;
using System.Windows.Forms;

namespace DatabaseLinker
{
	internal partial class DocumentBar : UserControl
	{
		public void UpdateData() { }
	}
}
