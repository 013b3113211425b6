/*
 * Hosts the task pane control. The user picks a connection, then one of its tables, except those
 * the connection reports through ContainsTable. Choosing a table or searching shows page 1, and
 * previous and next step through pages. Add registers a business type for the result columns and
 * adds each selected row as a subtopic in one transaction. _connection and _results keep the last
 * page shown, so Add uses the same table its rows came from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Elnerex;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
	// Der Aufgabenbereich: Tabellen einer Verbindung durchsuchen und Datensätze als Business Topics in die Map übernehmen
	internal partial class TaskPane : UserControl
	{
		/// <summary>
		/// At most two non-key columns are used for the business type and for the default title.
		/// </summary>
		private const int __columns = 2;

		private Elnerex.MindManager.Interop.TaskPane _pane;
		private ComboBox _connections = new ComboBox();
		private ListBox _tables = new ListBox();
		private TextBox _term = new TextBox();
		private DataGridView _records = new DataGridView();
		private Button _previous = new Button();
		private Button _next = new Button();
		private Label _range = new Label();
		private Connection _connection;
		private DataTable _results;
		private int _page;

		public TaskPane(Elnerex.MindManager.Interop.Application application)
		{
			this.InitializeComponent();
			// The pane hosts this control by window handle. Initial visibility comes from
			// Component.settings, which must already be loaded.
			_pane = application.TaskPanes.Add((int)this.Handle, DatabaseLinker.DialogTitle, application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathTaskPane);
			_pane.Visible = Component.settings.ShowTaskPaneTab;
			this.UpdateConnections();
		}

		internal bool PaneVisible
		{
			get { return _pane.Visible; }
		}

		internal void TogglePane()
		{
			_pane.Visible = !_pane.Visible;
		}

		/// <summary>
		/// Builds every control in code. The table list and the search button restart at page 1,
		/// while previous and next step from _page.
		/// </summary>
		private void InitializeComponent()
		{
			_connections.DropDownStyle = ComboBoxStyle.DropDownList;
			_connections.Dock = DockStyle.Top;
			_connections.SelectedIndexChanged += new EventHandler(_connections_SelectedIndexChanged);
			_tables.Dock = DockStyle.Top;
			_tables.Height = 120;
			_tables.SelectedIndexChanged += delegate { this.ShowPage(1); };
			_term.Dock = DockStyle.Fill;
			_records.Dock = DockStyle.Fill;
			_records.ReadOnly = true;
			_records.AllowUserToAddRows = false;
			_records.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			_range.AutoSize = true;
			_previous.Text = Properties.Resources.TaskPanePrevious;
			_previous.Click += delegate { this.ShowPage(_page - 1); };
			_previous.Enabled = false;
			_next.Text = Properties.Resources.TaskPaneNext;
			_next.Click += delegate { this.ShowPage(_page + 1); };
			_next.Enabled = false;

			Button search = new Button();
			search.Text = Properties.Resources.TaskPaneSearch;
			search.Dock = DockStyle.Right;
			search.Click += delegate { this.ShowPage(1); };
			Panel searchPanel = new Panel();
			searchPanel.Dock = DockStyle.Top;
			searchPanel.Height = search.Height;
			searchPanel.Controls.Add(_term);
			searchPanel.Controls.Add(search);

			Button add = new Button();
			add.Text = Properties.Resources.TaskPaneAddToMap;
			add.AutoSize = true;
			add.Click += new EventHandler(_add_Click);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.AutoSize = true;
			buttons.Controls.AddRange(new System.Windows.Forms.Control[] { _previous, _range, _next, add });

			// Angedockt wird in umgekehrter Reihenfolge
			this.Controls.AddRange(new System.Windows.Forms.Control[] { _records, buttons, searchPanel, _tables, _connections });
		}

		public void UpdateConnections()
		{
			_connections.Items.Clear();
			// Called again by DialogConnections after a new connection is added.
			_connections.Items.AddRange(Component.connections.ToArray());
		}

		private void _connections_SelectedIndexChanged(object sender, EventArgs e)
		{
			_tables.Items.Clear();
			Connection connection = _connections.SelectedItem as Connection;
			if (connection == null)
				return;

			// A null result from the schema query is treated as no tables.
			object[] tables = DataLayer.GetSchemaWithRestrictions(new DataObject(connection, SchemaType.GetSchemaType(connection.type), DatabaseLinker.SchemaTypeTables));
			foreach (object table in tables ?? new object[0])
			{
				if (!connection.ContainsTable(table.ToString()))
					_tables.Items.Add(table);
			}
		}

		private void ShowPage(int page)
		{
			// Nothing is shown until both a connection and a table are chosen.
			if (_connections.SelectedItem == null || _tables.SelectedItem == null)
				return;

			int total;
			_connection = (Connection)_connections.SelectedItem;
			_page = page;
			_results = this.Search(_connection, _tables.SelectedItem.ToString(), _term.Text, page, out total);
			_records.DataSource = _results;

			// Example: with 20 records per page, page 3 returning 15 rows and a total of 55, first
			// is 40 and last is 55. The label shows 41, 55, 55; previous is enabled, and next is
			// disabled because 55 < 55 is false. An empty page shows 0 as its start.
			int first = (page - 1) * Component.settings.CountShownRecords;
			int last = first + _results.Rows.Count;
			_range.Text = string.Format(Properties.Resources.TaskPaneRecords, last > first ? first + 1 : 0, last, total);
			_previous.Enabled = page > 1;
			_next.Enabled = last < total;
		}

		private void _add_Click(object sender, EventArgs e)
		{
			List<DataRow> rows = new List<DataRow>();
			// Only selected grid rows are taken. Their bound items are DataRowViews because the
			// DataSource is a DataTable.
			foreach (DataGridViewRow row in _records.Rows)
			{
				if (row.Selected)
					rows.Add(((DataRowView)row.DataBoundItem).Row);
			}

			if (rows.Count > 0)
				this.AddRecords(_connection, _results, rows.ToArray());
		}

		// Eine Seite (ab 1) der Datensätze, die den Suchbegriff enthalten (alle bei leerem Begriff), mit Primärschlüssel
		internal DataTable Search(Connection connection, string table, string term, int page, out int total)
		{
			// Start takes the page number, counted from 1, not a row offset, and the total is read
			// from data.maxResults after the search.
			DataObject data = new DataObject(connection, SchemaType.GetSchemaType(connection.type));
			data.CurrentTable = new DataTable(table);
			data.SearchTerm = term;
			data.Limit = Component.settings.CountShownRecords;
			data.Start = page;

			DataTable results = DataLayer.Search(data);
			results.TableName = table;
			// The primary key is set here so that AddRecords can skip key columns through
			// IsPrimaryKey.
			DataLayer.SetPrimaryKey(data, results);
			total = data.maxResults;

			return results;
		}

		// Legt die Datensätze als Business Topics unter dem ausgewählten Topic (sonst dem Central Topic) an
		internal void AddRecords(Connection connection, DataTable results, DataRow[] rows)
		{
			List<DataColumn> columns = new List<DataColumn>();
			List<string> visible = new List<string>();

			foreach (DataColumn column in results.Columns)
			{
				if (Utility.IsPrimaryKey(column.ColumnName, results))
					continue;
				// columns takes the first two non-key columns of any type. visible takes the first
				// two non-key columns that are not byte types, each as "[Name]"; for example,
				// "[Name] [City]".
				if (columns.Count < __columns)
					columns.Add(column);
				if (visible.Count < __columns && column.DataType != typeof(sbyte) && column.DataType != typeof(byte[]) && column.DataType != typeof(byte))
					visible.Add("[" + column.ColumnName + "]");
			}

			// Header columns configured for the table take precedence over the default title.
			string title = connection.ContainsHeaderColumns(results.TableName) ? connection.GetTopicTitle(results.TableName) : string.Join(" ", visible.ToArray());
			string uri = BusinessType.CreateBusinessTypeUri(connection, results, columns.ToArray(), false);
			BusinessType.AddBusinessType(uri, results, connection, columns.ToArray(), true);

			Transaction transaction = Component.application.ActiveDocument.NewTransaction(Properties.Resources.TaskPaneAddToMap);
			transaction.Execute += delegate(Document pDocument)
			{
				// New topics go under the primary selected topic, or the central topic if nothing
				// is selected.
				Topic parent = pDocument.Selection.PrimaryTopic ?? pDocument.CentralTopic;

				foreach (DataRow row in rows)
				{
					// Each row is written as its own single-row DataSet, built from a
					// structure-only Clone of results, with the schema included in the XML.
					DataSet data = new DataSet();
					StringWriter writer = new StringWriter();
					data.Tables.Add(results.Clone());
					data.Tables[0].Rows.Add(row.ItemArray);
					data.WriteXml(writer, XmlWriteMode.WriteSchema);

					Topic topic = parent.AddSubTopic(results.TableName);
					CustomAttributes attributes = topic.GetAttributes(DatabaseLinker.Uri);
					attributes.SetAttributeValue(DatabaseLinker.AttributeBusinessTypeUri, uri);
					attributes.SetAttributeValue(DatabaseLinker.AttributeConnectionUri, connection.uri);
					attributes.SetAttributeValue(DatabaseLinker.AttributeServer, connection.server);
					attributes.SetAttributeValue(DatabaseLinker.AttributeDatabase, connection.database);
					attributes.SetAttributeValue(DatabaseLinker.AttributeTable, results.TableName);
					attributes.SetAttributeValue(DatabaseLinker.AttributeTitle, title);
					attributes.SetAttributeValue(DatabaseLinker.AttributeData, writer.ToString());
					// The business type is set last, after all attributes it may read are stored.
					topic.BusinessTopic.BusinessTypeUri = uri;
				}
			};
			transaction.Start();
			Utility.Release(transaction);
		}

		protected override void Dispose(bool disposing)
		{
			// Nulling _pane makes a repeated Dispose skip the delete.
			if (disposing && _pane != null)
			{
				_pane.Delete();
				Utility.Release(_pane);
				_pane = null;
			}
			base.Dispose(disposing);
		}
	}
}
