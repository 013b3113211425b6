/*
 * Lets the user manage database connections and three display settings from a borderless options
 * form. Connections live in the shared Component.connections list. Every add, update, duplicate,
 * remove or import edits that list, writes or deletes the file and registry key named after the
 * connection's uri, then refills this list box and calls UpdateConnections on Component.ribbon and
 * Component.taskPane so every view shows the same list. Which buttons are enabled depends on the
 * registry flag for editing connections, on whether the product has expired and on whether a
 * connection is selected. The record, relation and task-pane values are only shown and edited here
 * and are read back through read-only properties.
 */
using Elnerex.MindManager.Interop;
using System;
using System.Windows.Forms;

namespace DatabaseLinker {
   internal partial class OptionPane : Form {
      private const int __helpIdOptionPane = 151690;
      /// <summary>
      /// Host application handle, used for the expiry check, the open documents, the file picker
      /// and help.
      /// </summary>
      private readonly Elnerex.MindManager.Interop.Application _application;

      /// <summary>
      /// These read the controls directly, so they return whatever the user has entered, not the
      /// stored settings.
      /// </summary>
      public int ShownRecords { get { return Convert.ToInt32(numericUpDown_Records.Value); } }
      public int ShownRelations { get { return Convert.ToInt32(numericUpDown_Relations.Value); } }
      public bool ShowTaskPaneTab { get { return checkBox_TaskPaneTab.Checked; } }
      /// <summary>
      /// Set to true only at the end of Initialize, after all controls hold their starting values.
      /// </summary>
      public bool finishedLoading = false;

      /// <summary>
      /// The order matters: InitializeComponent creates the controls that InitializeRessources
      /// restyles, and _application must be set before Initialize, which calls GetProductExpired on
      /// it.
      /// </summary>
      public OptionPane(Elnerex.MindManager.Interop.Application application) {
         this.InitializeComponent();
         this.InitializeRessources();
         this._application = application;
         this.Initialize();
      }
      //zu Initialisieren: Alle Controls wiedergeben in ein Event ausführen welches den Ausgangszustand bewiedergibt: returns void
      public void Initialize() {
         // Clearing the selection first makes connectionSelected below always false, so Duplicate,
         // Remove and Update start disabled.
         listBox_Connections.SelectedIndex = -1;
         bool productExpired = this._application.GetProductExpired();
         bool allowConnectionEdit = Elnerex.Utility.GetKey(DatabaseLinker.RegistryAllowEditConnections);
         bool connectionSelected = (listBox_Connections.SelectedIndex != -1);

         // Assigning a NumericUpDown value outside its Minimum/Maximum throws; a failure on either
         // value sends control to the catch, which resets all three controls, including any value
         // already set.
         try {
            numericUpDown_Records.Value = Convert.ToDecimal(Component.settings.CountShownRecords);
            numericUpDown_Relations.Value = Convert.ToDecimal(Component.settings.CountShownRelationObjects);
            checkBox_TaskPaneTab.Checked = Component.settings.ShowTaskPaneTab;
         }
         catch {
            //Falls der Wert im Settings-Object irrtümlich so manipuliert wurde, dass er nicht dem Min/Max-Wert entspricht, so soll es nur im Options-Window repariert werden.
            //Falls der falsche Wert im Options-Window gespeichert wird, so muss das Window neugeöffnet werden um wieder den gültigen Wert anzuzeigen
            numericUpDown_Records.Value = numericUpDown_Records.Minimum;
            numericUpDown_Relations.Value = numericUpDown_Relations.Minimum;
            checkBox_TaskPaneTab.Checked = false;
         }

         // Add and Import need the edit flag, Duplicate and Remove need the flag and a selection,
         // Update needs only a selection, and all of them need the product not to have expired.
         button_Add.Enabled = (allowConnectionEdit & !productExpired);
         button_Duplicate.Enabled = (allowConnectionEdit & connectionSelected & !productExpired);
         button_Remove.Enabled = (allowConnectionEdit & connectionSelected & !productExpired);
         button_Update.Enabled = (connectionSelected & !productExpired);
         this.listBox_Connections.Items.Clear();
         this.listBox_Connections.Items.AddRange(Component.connections.ToArray());
         // An empty connection list disables both the list box and Export.
         this.listBox_Connections.Enabled = (this.listBox_Connections.Items.Count > 0);
         button_Export.Enabled = (this.listBox_Connections.Items.Count > 0 && !productExpired);
         button_Import.Enabled = (allowConnectionEdit & !productExpired);

         finishedLoading = true;
      }

      /// <summary>
      /// Refilling the items drops any selection, so callers that want one must set it again
      /// afterwards.
      /// </summary>
      public void UpdateConnections() {
         // When called from another thread, the call is marshalled to the form's thread with
         // Invoke and the method runs again there.
         if (this.InvokeRequired) {
            this.Invoke(new MethodInvoker(UpdateConnections));
         }
         else {
            this.listBox_Connections.Items.Clear();
            this.listBox_Connections.Items.AddRange(Component.connections.ToArray());
            this.listBox_Connections.Enabled = (this.listBox_Connections.Items.Count > 0);
            button_Export.Enabled = (this.listBox_Connections.Items.Count > 0 && !_application.GetProductExpired());
         }
      }

      private void button_Add_Click(object sender, EventArgs e) {
         DialogConnections dialogConnections = new DialogConnections();
         if (dialogConnections.ShowDialog() == DialogResult.OK) {
            // Selects the connection the dialog returns and repaints; the list itself is not
            // refilled here.
            listBox_Connections.SelectedItem = dialogConnections.Connection;
            this.Refresh();
         }
      }
      private void button_Update_Click(object sender, EventArgs e) {
         Connection connection = (Connection)listBox_Connections.SelectedItem;

         // Editing is refused while any open document is the document of a configuration map,
         // found by matching Guids.
         foreach (Elnerex.MindManager.Interop.Document document in _application.AllDocuments) {
            foreach (ConfigurationMap configurationMap in Component.configurationMaps) {
               if (document.Guid == configurationMap.Document.Guid) {
                  Elnerex.Utility.ShowWarning(Properties.Resources.ErrorCloseConfigMapEdit);
                  return;
               }
            }
         }
         // The wait cursor covers only the construction of the dialog, not the time it is shown.
         this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
         DialogConnections dialogConnections = new DialogConnections(connection);
         this.Cursor = System.Windows.Forms.Cursors.Default;
         if (dialogConnections.ShowDialog() == DialogResult.OK) {
            // When the uri changed, the files and registry key stored under the old id are
            // deleted. The id is the uri without the UriConnection prefix and its dot: a uri of
            // UriConnection + ".abc" gives abc and the file UserDir + FolderConnection + "\abc" +
            // ExtensionConnection.
            if (connection.uri != dialogConnections.Connection.uri) {
               Elnerex.Utility.DeleteFile(Elnerex.Utility.UserDir + DatabaseLinker.FolderConnection + "\\" + connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty) + DatabaseLinker.ExtensionConnection);
               Elnerex.Utility.DeleteFile(Elnerex.Utility.UserDir + DatabaseLinker.FolderConnection + "\\" + connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty) + DatabaseLinker.ExtensionConfigurationMap);
               Elnerex.Utility.RemoveKey(connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty));
            }
            // The old object is replaced by the dialog's one and the list is re-sorted before the
            // connection is saved under its current id.
            Component.connections.Remove(connection);
            Component.connections.Add(dialogConnections.Connection);
            Component.connections.Sort();
            Connection.SaveConnection(dialogConnections.Connection, Elnerex.Utility.UserDir + DatabaseLinker.FolderConnection + "\\" + dialogConnections.Connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty) + DatabaseLinker.ExtensionConnection);

            // UpdateConnections clears the selection, so the edited connection is selected again
            // afterwards.
            this.UpdateConnections();
            this.listBox_Connections.SelectedItem = dialogConnections.Connection;

            Component.ribbon.UpdateConnections();
            Component.taskPane.UpdateConnections();
            this.Refresh();
         }
      }
      private void button_Duplicate_Click(object sender, EventArgs e) {
         // Works on a clone, so the selected connection itself is left unchanged.
         Connection connection = (Connection)((Connection)listBox_Connections.SelectedItem).Clone();
         int count = 1;
         string newName = connection.name + " - " + Properties.Resources.CaptionCopy;
         bool exists = true;
         // Tries the copy caption without a number first, then with 2, 3 and so on, until
         // CheckConnectionName reports the name is free: if "name - caption" and "name - caption
         // 2" both exist, the loop ends with "name - caption 3".
         while (exists) {
            newName = count <= 1 ? newName : connection.name + " - " + Properties.Resources.CaptionCopy + " " + count;
            count++;
            exists = Connection.CheckConnectionName(newName);
         }
         connection.name = newName;
         // The copy gets a new id, the hash of a fresh Guid. The Username and Password stored
         // under the source's registry key are copied to a key under that id before the uri is
         // switched to it.
         Guid newGuid = Guid.NewGuid();
         string hash = Elnerex.Utility.CreateHash(newGuid.ToString());
         Elnerex.Utility.SaveToReg(hash, "Username", Elnerex.Utility.LoadFromReg(connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty), "Username"));
         Elnerex.Utility.SaveToReg(hash, "Password", Elnerex.Utility.LoadFromReg(connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty), "Password"));
         connection.uri = DatabaseLinker.UriConnection + "." + hash;
         Component.connections.Add(connection);
         Component.connections.Sort();
         Connection.SaveConnection(connection, Elnerex.Utility.UserDir + DatabaseLinker.FolderConnection + "\\" + connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty) + DatabaseLinker.ExtensionConnection);

         this.UpdateConnections();
         this.listBox_Connections.SelectedItem = connection;
         Component.ribbon.UpdateConnections();
         Component.taskPane.UpdateConnections();
      }
      private void button_Remove_Click(object sender, EventArgs e) {
         Connection connection = (Connection)listBox_Connections.SelectedItem;

         // Same open-map check as Update, with a warning specific to deleting.
         foreach (Elnerex.MindManager.Interop.Document document in _application.AllDocuments) {
            foreach (ConfigurationMap configurationMap in Component.configurationMaps) {
               if (document.Guid == configurationMap.Document.Guid) {
                  Elnerex.Utility.ShowWarning(Properties.Resources.ErrorCloseConfigMapDelete);
                  return;
               }
            }
         }

         // Nothing is removed unless the question returns OK; then the connection file, the
         // configuration-map file and the registry key under the connection's id are deleted
         // before the object leaves the list.
         DialogResult result = Elnerex.Utility.ShowQuestion(Properties.Resources.CaptionDeleteConnection);
         if (result == DialogResult.OK) {
            Elnerex.Utility.DeleteFile(Elnerex.Utility.UserDir + DatabaseLinker.FolderConnection + "\\" + connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty) + DatabaseLinker.ExtensionConnection);
            Elnerex.Utility.DeleteFile(Elnerex.Utility.UserDir + DatabaseLinker.FolderConnection + "\\" + connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty) + DatabaseLinker.ExtensionConfigurationMap);
            Elnerex.Utility.RemoveKey(connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty));
            Component.connections.Remove(connection);

            this.UpdateConnections();
            // The refilled list has no selection, so the handler is called directly to recompute
            // the button states.
            this.listBox_Connections_SelectedIndexChanged(null, null);
            Component.ribbon.UpdateConnections();
            Component.taskPane.UpdateConnections();
            this.Refresh();
         }
      }
      private void button_Import_Click(object sender, EventArgs e) {
         Elnerex.MindManager.Interop.FileDialog fileDialog = _application.GetFileDialog(Elnerex.MindManager.Interop.MmFileDialogType.mmFileDialogFilePicker);
         fileDialog.Reset();
         // Empties the filter list: each pass deletes the first filter, because i drops to 0 and
         // the loop increment brings it back to 1, and this repeats while Delete shrinks Count
         // down to zero.
         for (int i = 1; i <= fileDialog.Filters.Count; i++) {
            fileDialog.Filters.Delete(i--);
         }
         fileDialog.ButtonName = Properties.Resources.StringsImportButton;
         fileDialog.Filters.Add(Properties.Resources.StringsImportExportFilter, "*" + DatabaseLinker.ExtensionConfiguration);
         fileDialog.AllowMultiSelect = true;
         fileDialog.PreviewPane = false;
         fileDialog.Title = Properties.Resources.StringsImport;
         fileDialog.InitialFileName = string.Empty;

         if (fileDialog.Show() != 0)//OK
         {
            Configuration configuration = new Configuration();
            bool reloadConnections = false;
            bool reloadSchemaTypes = false;
            // Each selected file is loaded, and a file that yields null is skipped. The |= keeps a
            // flag true once any add reports true, so one added connection in any file triggers
            // the refresh below.
            foreach (string selectedFile in fileDialog.SelectedItems) {
               configuration = Configuration.LoadConfiguration(selectedFile);
               if (configuration != null) {
                  foreach (SchemaType schemaType in configuration.SchemaTypes) {
                     reloadSchemaTypes |= SchemaType.AddSchemaType(schemaType, true);
                  }
                  foreach (Connection connection in configuration.Connections) {
                     reloadConnections |= Connection.AddConnection(connection, true);
                  }
               }
            }
            // Both shared lists are sorted even when nothing was added.
            Component.connections.Sort();
            Component.schemaTypes.Sort();
            // Views are refreshed only when at least one connection add reported true.
            if (reloadConnections) {
               this.UpdateConnections();
               Component.ribbon.UpdateConnections();
               Component.taskPane.UpdateConnections();
            }
            this.Refresh();
         }
      }
      private void button_Export_Click(object sender, EventArgs e) {

         DialogExport dialogExport = new DialogExport(_application);
         // Only a confirmed export writes the dialog's configuration to the chosen file name.
         if (dialogExport.ShowDialog() == DialogResult.OK) {
            Configuration.SaveConfiguration(dialogExport.Configuration, dialogExport.FileName);
            this.Refresh();
         }
      }

      private void listBox_Connections_MouseDoubleClick(object sender, MouseEventArgs e) {
         // IndexFromPoint returns NoMatches for a click outside any item. Such a click does
         // nothing, as does any double-click after the product has expired; otherwise the item is
         // selected and the Update handler runs, open-map check included.
         int index = listBox_Connections.IndexFromPoint(e.Location);
         if (index != System.Windows.Forms.ListBox.NoMatches && !_application.GetProductExpired()) {
            listBox_Connections.SelectedIndex = index;
            button_Update_Click(null, null);
         }
      }

      /// <summary>
      /// Recomputes the same Add, Duplicate, Remove and Update rules as Initialize; Import and
      /// Export keep their current state.
      /// </summary>
      private void listBox_Connections_SelectedIndexChanged(object sender, EventArgs e) {
         bool productExpired = this._application.GetProductExpired();
         bool allowConnectionEdit = Elnerex.Utility.GetKey(DatabaseLinker.RegistryAllowEditConnections);
         bool connectionSelected = (listBox_Connections.SelectedIndex != -1);

         button_Add.Enabled = (allowConnectionEdit & !productExpired);
         button_Duplicate.Enabled = (allowConnectionEdit & connectionSelected & !productExpired);
         button_Remove.Enabled = (allowConnectionEdit & connectionSelected & !productExpired);
         button_Update.Enabled = (connectionSelected & !productExpired);
      }

      /// <summary>
      /// A help request on the form opens the host's help at this pane's help id.
      /// </summary>
      private void OptionPane_HelpRequested(object sender, HelpEventArgs hlpevent) {
         _application.ShowHelp(__helpIdOptionPane);
      }
   }
}
