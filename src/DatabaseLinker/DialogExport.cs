/*
 * Lists every connection, all checked by default, and lets the user pick a target file. On OK it
 * builds a Configuration from each checked connection and its schema type. The caller reads
 * Configuration and FileName after the dialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace DatabaseLinker {
   internal partial class DialogExport : Form {
      public Configuration Configuration { get; private set; }
      public string FileName { get { return textBox_FileName.Text.Trim(); } }

      public DialogExport(Elnerex.MindManager.Interop.Application application) {
         this.InitializeComponent();
         foreach (Connection connection in Component.connections) {
            checkedListBox_Connections.Items.Add(connection, true);
         }
      }

      private void button_Browse_Click(object sender, EventArgs e) {
         using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
            saveFileDialog.Filter = Properties.Resources.StringsImportExportFilter + "|*" + DatabaseLinker.ExtensionConfiguration;
            saveFileDialog.DefaultExt = DatabaseLinker.ExtensionConfiguration;
            // The current trimmed text seeds the save dialog, and a confirmed choice replaces it.
            saveFileDialog.FileName = this.FileName;
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK) {
               textBox_FileName.Text = saveFileDialog.FileName;
            }
         }
      }
      private void button_OK_Click(object sender, EventArgs e) {
         this.Configuration = new Configuration();
         foreach (Connection connection in checkedListBox_Connections.CheckedItems) {
            this.Configuration.AddConnection(connection);
            // The schema type is looked up by the connection's type URI.
            this.Configuration.AddSchemaType(SchemaType.GetSchemaType(connection.type));
         }
         this.DialogResult = DialogResult.OK;
      }
   }
}
