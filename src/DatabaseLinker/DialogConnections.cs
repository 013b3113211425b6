using System;
using System.Windows.Forms;

namespace DatabaseLinker
{
	internal partial class DialogConnections : Form
	{
		public Connection Connection { get; private set; }
		public DialogConnections() { }
		public DialogConnections(Connection connection) { Connection = connection; }
	}
}
