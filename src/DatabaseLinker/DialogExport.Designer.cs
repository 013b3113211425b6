using System.Drawing;
using System.Windows.Forms;

namespace DatabaseLinker {
   partial class DialogExport {
      private void InitializeComponent() {
         this.SuspendLayout();
         this.AddControl(new Label(), 12, 12, 360, 18).Text = Properties.Resources.DialogExportConnections;
         this.checkedListBox_Connections = this.AddControl(new CheckedListBox(), 12, 32, 360, 150);
         this.checkedListBox_Connections.CheckOnClick = true;
         this.AddControl(new Label(), 12, 192, 360, 18).Text = Properties.Resources.DialogExportFileName;
         this.textBox_FileName = this.AddControl(new TextBox(), 12, 212, 320, 20);
         this.button_Browse = this.AddControl(new Button(), 338, 211, 34, 23);
         this.button_Browse.Text = "...";
         this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
         this.button_OK = this.AddControl(new Button(), 216, 248, 75, 23);
         this.button_OK.Text = Properties.Resources.ButtonOK;
         this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
         this.button_Cancel = this.AddControl(new Button(), 297, 248, 75, 23);
         this.button_Cancel.Text = Properties.Resources.ButtonCancel;
         this.button_Cancel.DialogResult = DialogResult.Cancel;

         this.AcceptButton = this.button_OK;
         this.CancelButton = this.button_Cancel;
         this.ClientSize = new Size(384, 283);
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = Properties.Resources.DialogExportTitle;
         this.ResumeLayout(false);
      }
      private T AddControl<T>(T control, int x, int y, int width, int height) where T : Control {
         control.SetBounds(x, y, width, height);
         this.Controls.Add(control);
         return control;
      }

      private CheckedListBox checkedListBox_Connections;
      private TextBox textBox_FileName;
      private Button button_Browse;
      private Button button_OK;
      private Button button_Cancel;
   }
}
