/*
 * Lets the user create a connection or edit an existing one. Editing works on the object that
 * Clone returns, and callers read the Connection property afterwards. Credentials are not stored
 * on the connection; they are kept in the registry under the URI's hash part. Only a new
 * connection gets a URI, is added to the shared list, and triggers a refresh of the ribbon, task
 * pane and option pane lists.
 */
using System;
using System.Windows.Forms;

namespace DatabaseLinker {
   internal partial class DialogConnections : Form {
      private readonly bool _isNew;

      public Connection Connection { get; private set; }

      /// <summary>
      /// A new connection has no URI until OK is clicked.
      /// </summary>
      public DialogConnections() : this(new Connection(), true) {
      }
      public DialogConnections(Connection connection) : this((Connection)connection.Clone(), false) {
      }
      private DialogConnections(Connection connection, bool isNew) {
         this.InitializeComponent();
         this.Connection = connection;
         this._isNew = isNew;

         // Index 0 is a placeholder that is not a SchemaType, so the SchemaType property is null
         // while it is selected.
         comboBox_SchemaType.Items.Add(new DefaultComboBoxItem(Properties.Resources.DialogConnectionsChooseSchemaType));
         comboBox_SchemaType.Items.AddRange(Component.schemaTypes.ToArray());
         comboBox_SchemaType.SelectedIndex = 0;
         // An unknown type leaves the placeholder selected.
         SchemaType schemaType = SchemaType.GetSchemaType(connection.type);
         if (schemaType != null) {
            comboBox_SchemaType.SelectedItem = schemaType;
         }
         textBox_Name.Text = connection.name;
         textBox_Server.Text = connection.server;
         textBox_Database.Text = connection.database;
         // A new connection has no URI yet, so there is no registry entry to read.
         if (!isNew) {
            textBox_User.Text = Elnerex.Utility.LoadFromReg(this.Hash, "Username");
            textBox_Password.Text = Elnerex.Utility.LoadFromReg(this.Hash, "Password");
         }
      }

      /// <summary>
      /// This is the URI without its "UriConnection." prefix; for example, UriConnection + ".abc"
      /// gives "abc". Ribbon strips the prefix the same way for configuration command URIs.
      /// </summary>
      private string Hash { get { return this.Connection.uri.Replace(DatabaseLinker.UriConnection + ".", ""); } }
      private SchemaType SchemaType { get { return comboBox_SchemaType.SelectedItem as SchemaType; } }

      private void comboBox_SchemaType_SelectedIndexChanged(object sender, EventArgs e) {
         label_Help.Text = this.SchemaType == null ? Properties.Resources.StringsConnectionHelpGeneric : this.SchemaType.informationText;
      }
      private void button_Test_Click(object sender, EventArgs e) {
         if (this.SchemaType == null) {
            Elnerex.Utility.ShowWarning(Properties.Resources.ErrorConnectionNoSchemaType);
            return;
         }
         // Testing uses a clone that carries the typed server and database, so this.Connection
         // stays untouched until OK. Credentials go on the DataObject only.
         Connection connection = (Connection)this.Connection.Clone();
         connection.server = textBox_Server.Text;
         connection.database = textBox_Database.Text;
         DataObject data = new DataObject(connection, this.SchemaType, DatabaseLinker.SchemaTypeTables);
         data.username = textBox_User.Text;
         data.password = textBox_Password.Text;
         // The wait cursor covers the blocking connection test.
         this.Cursor = Cursors.WaitCursor;
         label_TestResult.Text = DataLayer.TestConnection(data) ? Properties.Resources.DialogConnectionsTestSuccess : Properties.Resources.ErrorConfiguratonConnectionInvalid;
         this.Cursor = Cursors.Default;
      }
      private void button_OK_Click(object sender, EventArgs e) {
         if (this.SchemaType == null) {
            Elnerex.Utility.ShowWarning(Properties.Resources.ErrorConnectionNoSchemaType);
            return;
         }
         this.Connection.name = textBox_Name.Text.Trim();
         this.Connection.type = this.SchemaType.uri;
         this.Connection.server = textBox_Server.Text;
         this.Connection.database = textBox_Database.Text;
         if (_isNew) {
            // The URI must exist before the credentials are saved, because Hash is derived from
            // it.
            this.Connection.uri = DatabaseLinker.UriConnection + "." + Elnerex.Utility.CreateHash(Guid.NewGuid().ToString());
         }
         Elnerex.Utility.SaveToReg(this.Hash, "Username", textBox_User.Text);
         Elnerex.Utility.SaveToReg(this.Hash, "Password", textBox_Password.Text);
         // Edited connections are not added again; only new ones trigger the sort and the three
         // list refreshes.
         if (_isNew) {
            Connection.AddConnection(this.Connection, true);
            Component.connections.Sort();
            Component.ribbon.UpdateConnections();
            Component.taskPane.UpdateConnections();
            Component.optionPane.UpdateConnections();
         }
         // Setting DialogResult closes the modal form.
         this.DialogResult = DialogResult.OK;
      }
   }
}
