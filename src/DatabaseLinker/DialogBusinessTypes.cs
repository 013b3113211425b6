/*
 * Works on the primary selected topic. The dialog is enabled only when the topic's business type
 * URI contains the identifier or no-identifier marker and the registry key allows editing
 * visualisations. Initialize reads the topic's stored record table and lists its eligible columns,
 * with the current basic properties checked. OK passes the checked names to Apply, which builds
 * and registers a business type URI for that set. Apply then, in a transaction, swaps the topic's
 * control strip and type URI.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Elnerex;
using Elnerex.MindManager.Interop;
using Application = Elnerex.MindManager.Interop.Application;

namespace DatabaseLinker
{
    // Wählt die Basis-Eigenschaften eines Datensatz-Topics und gibt ihm den Business Type dieser Wahl
    internal partial class DialogBusinessTypes : Form
    {
        private readonly Application _application;
        private readonly Topic _topic;
        private DataTable _data;
        private CheckedListBox _columns;
        private string _uri;

        public bool IsEnabled { get; private set; }

        /// <summary>
        /// Needs an active document with a primary topic. When IsEnabled is false no controls are
        /// built and _data stays null, so Apply works only on an enabled dialog.
        /// </summary>
        public DialogBusinessTypes()
        {
            _application = Component.application;
            _topic = _application.ActiveDocument.Selection.PrimaryTopic;

            string uri = _topic.BusinessTopic.BusinessTypeUri;
            IsEnabled = (uri.Contains(DatabaseLinker.UriBusinessTypeIdentifier) || uri.Contains(DatabaseLinker.UriBusinessTypeNoIdentifier)) &&
                Utility.GetKey(DatabaseLinker.RegistryAllowEditVisualisations);

            if (IsEnabled)
                this.Initialize();
        }

        // Gibt dem Topic den Business Type, in dem die genannten Spalten Basis-Eigenschaften sind
        internal void Apply(string[] columnNames)
        {
            var columns = new List<DataColumn>();
            // Names are looked up in _data. The names from _ok_Click come from the list built out
            // of _data's columns.
            foreach (string name in columnNames)
                columns.Add(_data.Columns[name]);

            // _uri is kept in a field because _transaction_Execute reads it during Start.
            _uri = BusinessType.CreateBusinessTypeUri(_topic, columns.ToArray(), true);
            BusinessType.AddBusinessType(_uri, _topic, columns.ToArray(), false);

            Transaction transaction = _application.ActiveDocument.NewTransaction(Properties.Resources.DialogBusinessTypesCaption);
            transaction.Execute += new ITransactionEvents_ExecuteEventHandler(_transaction_Execute);
            transaction.Start();
            Utility.Release(transaction);
        }

        private void Initialize()
        {
            // The data attribute holds the single-record table that TaskPane.AddRecords writes as
            // XML with its schema.
            _data = Utility.GetTable(_topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData));

            var basic = new List<string>();
            // Basic property URIs are compared with column names, so a column is pre-checked when
            // a basic property has its name as URI.
            foreach (CustomProperty customProperty in _topic.DataContainer.CustomProperties.CustomPropertyCollection)
            {
                if (customProperty.Basic)
                    basic.Add(customProperty.Uri);
            }

            _columns = new CheckedListBox { Bounds = new Rectangle(12, 12, 276, 260), CheckOnClick = true };
            foreach (DataColumn column in _data.Columns)
            {
                // Primary key columns and sbyte, byte and byte[] columns are not offered. This is
                // the same type filter TaskPane uses for title columns.
                if (!Utility.IsPrimaryKey(column.ColumnName, _data) && column.DataType != typeof(sbyte) && column.DataType != typeof(byte[]) && column.DataType != typeof(byte))
                    _columns.Items.Add(column.ColumnName, basic.Contains(column.ColumnName));
            }

            // OK carries DialogResult.OK, so the form closes after its Click handler has run
            // Apply.
            var ok = new Button { Text = Properties.Resources.ButtonOK, DialogResult = DialogResult.OK, Bounds = new Rectangle(132, 284, 75, 23) };
            var cancel = new Button { Text = Properties.Resources.ButtonCancel, DialogResult = DialogResult.Cancel, Bounds = new Rectangle(213, 284, 75, 23) };
            ok.Click += new EventHandler(_ok_Click);

            this.Text = Properties.Resources.DialogBusinessTypesCaption;
            this.ClientSize = new Size(300, 319);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.Controls.AddRange(new System.Windows.Forms.Control[] { _columns, ok, cancel });
        }

        private void _ok_Click(object sender, EventArgs e)
        {
            var names = new List<string>();
            foreach (object item in _columns.CheckedItems)
                names.Add(item.ToString());

            this.Apply(names.ToArray());
        }

        /// <summary>
        /// The old control strip is removed under the previous URI before that URI is overwritten.
        /// The attribute and the business topic then get the same new URI.
        /// </summary>
        private void _transaction_Execute(Document pDocument)
        {
            ControlStrips.RemoveControlStrip(_topic, _topic.BusinessTopic.BusinessTypeUri);
            _topic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeBusinessTypeUri, _uri);
            _topic.BusinessTopic.BusinessTypeUri = _uri;
        }
    }
}
