using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Elnerex;
using Microsoft.Win32;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DatabaseLinker.Tests
{
	// The window thread on which MindManager runs the add-in; every test runs on it
	static class Ui
	{
		/// <summary>
		/// Created on the window thread; Invoke on it runs work on that thread.
		/// </summary>
		static Control _control;

		/// <summary>
		/// Runs once, on first use of Ui; ready is set only after the control has its handle, so
		/// Run never invokes on a control without one.
		/// </summary>
		static Ui()
		{
			ManualResetEvent ready = new ManualResetEvent(false);
			Control control = null;
			Thread thread = new Thread(() =>
			{
				control = new Control();
				control.CreateControl();
				ready.Set();
				System.Windows.Forms.Application.Run();
			}) { IsBackground = true };
			// WinForms windows and common dialogs need a single-threaded apartment.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			ready.WaitOne();
			_control = control;
		}

		public static void Run(Action test)
		{
			Exception error = null;
			// Invoke blocks until the test ends; an exception is caught on the window thread and
			// rethrown here with its original stack trace kept.
			_control.Invoke(new Action(() => { try { test(); } catch (Exception e) { error = e; } }));
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}
	}

	// The test database
	static class Db
	{
		public const string ConnectionString = "Server=localhost;Database=dblinker;User ID=dblinker;Password=dblinker";

		/// <summary>
		/// Runs the statements in order on one connection; a failing statement throws and the rest
		/// are not run.
		/// </summary>
		public static void Run(params string[] statements)
		{
			using (MySqlConnection connection = new MySqlConnection(ConnectionString))
			{
				connection.Open();
				foreach (string sql in statements)
					new MySqlCommand(sql, connection).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// ExecuteScalar gives the first column of the first row, or null when there is no row.
		/// </summary>
		public static object Value(string sql)
		{
			using (MySqlConnection connection = new MySqlConnection(ConnectionString))
			{
				connection.Open();
				return new MySqlCommand(sql, connection).ExecuteScalar();
			}
		}

		public static void Shop()
		{
			// Drops and recreates the five tables with fixed rows, so each Linker starts from the
			// same data; orders.customer_id holds customer ids and employee.boss_id employee ids,
			// with no foreign keys declared, and note has no primary key.
			Run("DROP TABLE IF EXISTS orders, customer, note, employee, phone",
				"CREATE TABLE customer (id INT PRIMARY KEY, name VARCHAR(50), city VARCHAR(50))",
				"INSERT INTO customer VALUES (1, 'Anna', 'Berlin'), (2, 'Bert', 'Hamburg'), (3, 'Carla', 'Berlin')",
				"CREATE TABLE orders (id INT PRIMARY KEY, customer_id INT, item VARCHAR(50))",
				"INSERT INTO orders VALUES (10, 1, 'Lamp'), (11, 1, 'Desk'), (12, 2, 'Chair')",
				"CREATE TABLE note (text VARCHAR(50), author VARCHAR(50))",
				"INSERT INTO note VALUES ('hello', 'Anna')",
				"CREATE TABLE employee (id INT PRIMARY KEY, name VARCHAR(50), boss_id INT)",
				"INSERT INTO employee VALUES (1, 'Boss', NULL), (2, 'Ann', 1), (3, 'Ben', 1)",
				"CREATE TABLE phone (customer_id INT PRIMARY KEY, number VARCHAR(20))",
				"INSERT INTO phone VALUES (1, '555')");
		}
	}

	// MindManager's stand-in with the add-in connected, on a new user data folder with the MySQL schema type and the connection "Shop" to the test database
	sealed class Linker : IDisposable
	{
		/// <summary>
		/// Names the connection file and the registry entries for the credentials, and ends
		/// ConnectionUri.
		/// </summary>
		public const string Hash = "test";
		public const string ConnectionUri = "uri:elnerex.mindmanager.databaselinker.connection." + Hash;
		/// <summary>
		/// Computed once per test process.
		/// </summary>
		public static readonly string Root = FindRoot();

		public readonly MindManager.Application App;
		public readonly MindManager.Host Host;
		private Component _addIn;

		public Linker(Action<Connection> configure = null, bool schema = true)
		{
			Db.Shop();
			// A new folder per Linker; XDG_CONFIG_HOME is set before Utility.UserDir is used
			// below.
			string data = Path.Combine(Path.GetTempPath(), "dblinker-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", data);
			Directory.CreateDirectory(Utility.UserDir + DatabaseLinker.FolderSchemaType);
			Directory.CreateDirectory(Utility.UserDir + DatabaseLinker.FolderConnection);
			if (schema)
				File.Copy(Path.Combine(Root, "src", "DatabaseLinker", "SchemaTypes", "MySQL.SchemaType"), Utility.UserDir + DatabaseLinker.FolderSchemaType + "\\MySQL.SchemaType");

			Connection connection = new Connection { uri = ConnectionUri, name = "Shop", type = "uri:elnerex.mindmanager.databaselinker.schemas.mysql", server = "localhost", database = "dblinker" };
			// configure changes the connection before it is saved, so the add-in reads the changed
			// file when it connects.
			if (configure != null)
				configure(connection);
			Connection.SaveConnection(connection, ConnectionFile);
			Utility.SaveToReg(Hash, "Username", "dblinker");
			Utility.SaveToReg(Hash, "Password", "dblinker");

			// The system folder lies in the same temp folder; Add(true) opens the first map, which
			// the host lists as map 1.
			App = new MindManager.Application(Directory.CreateDirectory(Path.Combine(data, "System")).FullName);
			App.AllDocuments.Add(true);
			Host = new MindManager.Host(App);
			// Connects last, after the connection file and credentials exist.
			Connect();
		}

		public string ConnectionFile
		{
			// The same file the constructor writes and tests reload with
			// Connection.LoadConnectionFile.
			get { return Utility.UserDir + DatabaseLinker.FolderConnection + "\\" + Hash + DatabaseLinker.ExtensionConnection; }
		}

		public Connection Connection
		{
			get { return Connection.GetConnection(ConnectionUri); }
		}

		public void Connect()
		{
			_addIn = new Component();
			_addIn.OnConnection(App);
		}

		public void Disconnect()
		{
			// Clearing the field keeps Dispose from disconnecting a second time.
			_addIn.OnDisconnection();
			_addIn = null;
		}

		// Runs host commands and returns what they print
		public string Do(params string[] lines)
		{
			// Outputs are joined in order; a failing command shows up as "error: ..." text,
			// because Execute catches the exception.
			return string.Concat(lines.Select(Host.Execute));
		}

		public MindManager.Topic Topic(int number)
		{
			// 1-based, the same numbering as the host's print and select.
			return App.Active.Central.All()[number - 1];
		}

		// Adds records of a table (by row number of the first page) under the selected topic, or the central topic, as the task pane does; returns their topics
		public MindManager.Topic[] AddRecords(string table, params int[] rows)
		{
			int total;
			// Empty search text on page 1 gives the first page; the total is not used.
			DataTable results = Component.taskPane.Search(Connection, table, string.Empty, 1, out total);
			// Read before the add, since the new topics are then looked up under this parent.
			MindManager.Topic parent = App.Active.Sel.L.FirstOrDefault() ?? App.Active.Central;
			Component.taskPane.AddRecords(Connection, results, rows.Select(i => results.Rows[i]).ToArray());
			// Returns the last rows.Length subtopics: with 2 existing and one row added, Skip(2)
			// gives the third; no rows gives an empty array.
			return parent.Subs.L.Skip(parent.Subs.L.Count - rows.Length).ToArray();
		}

		// Does act; each modal window that opens meanwhile is answered with the next reply: host commands separated by ';' in which {0} is the window's number. Returns the windows as the host lists them
		public List<string> Answer(Action act, params string[] replies)
		{
			List<string> seen = new List<string>();
			List<Form> answered = new List<Form>();
			// A WinForms timer ticks on the window thread; while act blocks in a modal window,
			// that window's message loop still dispatches the ticks.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				List<Form> forms = System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.TopLevel && f.Visible).ToList();
				// The newest modal window not yet answered; each window gets at most one reply.
				Form form = forms.LastOrDefault(f => f.Modal && !answered.Contains(f));
				// Once all replies are used, later modal windows are left open.
				if (form == null || seen.Count >= replies.Length)
					return;
				answered.Add(form);
				// The listing is taken before the reply runs, so it shows the window as it opened.
				seen.Add(Host.Execute("windows"));
				// {0} is the window's place in the same visible top-level list the host numbers,
				// so the second one turns "press {0} OK" into "press 2 OK".
				foreach (string line in string.Format(replies[seen.Count - 1], forms.IndexOf(form) + 1).Split(';'))
					Host.Execute(line);
			};
			timer.Start();
			try
			{
				act();
			}
			finally
			{
				// Disposed even when act throws, so no reply runs afterwards.
				timer.Dispose();
			}
			return seen;
		}

		public void Dispose()
		{
			if (_addIn != null)
				Disconnect();
			// ToList takes a copy, because disposing a form removes it from OpenForms; this also
			// closes bar and pane windows the host opened.
			foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
				form.Dispose();
		}

		// Turns a switch of the add-in's registry key off while act runs
		public static void SwitchedOff(string name, Action act)
		{
			// The key is created if missing.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Elnerex\\Database Linker"))
			{
				key.SetValue(name, "0");
				try
				{
					act();
				}
				finally
				{
					// The value is removed afterwards, not set back to any earlier value; false
					// means no exception if it is already gone.
					key.DeleteValue(name, false);
				}
			}
		}

		static string FindRoot()
		{
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the test output folder until a folder holds DatabaseLinker.slnx.
			while (!File.Exists(Path.Combine(folder, "DatabaseLinker.slnx")))
				folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
			return folder;
		}
	}
}
