using System.Drawing;
using System.Windows.Forms;

namespace DatabaseLinker {
   partial class DialogConnections {
      private void InitializeComponent() {
         this.SuspendLayout();
         this.textBox_Name = this.AddRow(0, Properties.Resources.DialogConnectionsName, new TextBox());
         this.comboBox_SchemaType = this.AddRow(1, Properties.Resources.DialogConnectionsSchemaType, new ComboBox());
         this.comboBox_SchemaType.DropDownStyle = ComboBoxStyle.DropDownList;
         this.comboBox_SchemaType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SchemaType_SelectedIndexChanged);
         this.label_Help = this.AddRow(2, null, new Label());
         this.label_Help.Height = 56;
         this.textBox_Server = this.AddRow(4, Properties.Resources.DialogConnectionsServer, new TextBox());
         this.textBox_Database = this.AddRow(5, Properties.Resources.DialogConnectionsDatabase, new TextBox());
         this.textBox_User = this.AddRow(6, Properties.Resources.DialogConnectionsUser, new TextBox());
         this.textBox_Password = this.AddRow(7, Properties.Resources.DialogConnectionsPassword, new TextBox());
         this.textBox_Password.PasswordChar = '*';
         this.button_Test = this.AddButton(120, 236, Properties.Resources.DialogConnectionsTest);
         this.button_Test.Click += new System.EventHandler(this.button_Test_Click);
         this.label_TestResult = this.AddRow(8, null, new Label());
         this.label_TestResult.SetBounds(200, 238, 180, 45);
         this.button_OK = this.AddButton(224, 290, Properties.Resources.ButtonOK);
         this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
         this.button_Cancel = this.AddButton(305, 290, Properties.Resources.ButtonCancel);
         this.button_Cancel.DialogResult = DialogResult.Cancel;

         this.AcceptButton = this.button_OK;
         this.CancelButton = this.button_Cancel;
         this.ClientSize = new Size(392, 325);
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = Properties.Resources.DialogConnectionsTitle;
         this.ResumeLayout(false);
      }
      private T AddRow<T>(int row, string text, T control) where T : Control {
         if (text != null) {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(12, 15 + row * 28, 105, 20);
            this.Controls.Add(label);
         }
         control.SetBounds(120, 12 + row * 28, 260, 20);
         this.Controls.Add(control);
         return control;
      }
      private Button AddButton(int x, int y, string text) {
         Button button = new Button();
         button.Text = text;
         button.SetBounds(x, y, 75, 23);
         this.Controls.Add(button);
         return button;
      }

      private TextBox textBox_Name;
      private ComboBox comboBox_SchemaType;
      private Label label_Help;
      private TextBox textBox_Server;
      private TextBox textBox_Database;
      private TextBox textBox_User;
      private TextBox textBox_Password;
      private Button button_Test;
      private Label label_TestResult;
      private Button button_OK;
      private Button button_Cancel;
   }
}
