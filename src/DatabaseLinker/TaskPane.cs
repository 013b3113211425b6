using System;
using System.Windows.Forms;

namespace DatabaseLinker
{
	internal partial class TaskPane : UserControl
	{
		public TaskPane(Elnerex.MindManager.Interop.Application application) { }
		public void UpdateConnections() { }
	}
}
