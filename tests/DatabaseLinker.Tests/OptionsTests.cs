/*
 * Drives the options page's connection buttons by invoking their private click handlers through
 * reflection, and answers each dialog they open with scripted set and press steps. After each
 * action a test checks the connection list, the connection's saved file, the ribbon and task pane
 * lists, and a live search against the database. Update, Duplicate and Remove act on a connection
 * that the test first puts into the page's list box selection. Import and export work on files in
 * fresh temporary folders. The settings test saves through the options dialog and then disconnects
 * and reconnects, so the values are read back from Settings.xml.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DatabaseLinker.Properties;
using Elnerex;
using Xunit;

namespace DatabaseLinker.Tests
{
	// The options page: connections (behind the expiry check, through the page's button handlers) and settings
	public class OptionsTests
	{
		// The file-name box of the file dialog, the name, schema type, server, database, user and password boxes of DialogConnections, by number in windows
		const string Pick = "set {0} 8 {1};press {0} Open";
		/// <summary>
		/// The values describe a MySQL connection named Store on localhost, with dblinker as
		/// database, user and password. That is the database the other tests read, so AssertOpens
		/// can run a search on the new connection.
		/// </summary>
		const string Fill = "set {0} 2 Store;set {0} 4 MySQL;set {0} 7 localhost;set {0} 9 dblinker;set {0} 11 dblinker;set {0} 13 dblinker;press {0} OK";

		/// <summary>
		/// The options page is the first entry of linker.App.Pages.L. The cast throws if that
		/// entry's window is not an OptionPane.
		/// </summary>
		static OptionPane Pane(Linker linker)
		{
			return (OptionPane)linker.App.Pages.L[0].Window;
		}

		/// <summary>
		/// The handlers are private instance methods named button_&lt;name&gt;_Click, so they are
		/// found by reflection and called with null sender and event arguments. An unknown button
		/// name makes GetMethod return null, and the Invoke call then throws. An exception thrown
		/// inside a handler arrives wrapped in a TargetInvocationException.
		/// </summary>
		static void Press(Linker linker, string button)
		{
			typeof(OptionPane).GetMethod("button_" + button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Pane(linker), new object[] { null, null });
		}

		/// <summary>
		/// The list box is found by control name, searching nested controls. Single throws unless
		/// exactly one connection has the name. The tests set this selection before pressing
		/// Update, Duplicate or Remove.
		/// </summary>
		static void Select(Linker linker, string name)
		{
			((ListBox)Pane(linker).Controls.Find("listBox_Connections", true)[0]).SelectedItem = Component.connections.Single(c => c.name == name);
		}

		/// <summary>
		/// The file name is the connection's uri with the "UriConnection." prefix removed. For a
		/// uri of "&lt;UriConnection&gt;.abc" the path is the user folder, the connection folder, a
		/// literal backslash, then "abc" and the connection extension.
		/// </summary>
		static string FileOf(Connection connection)
		{
			return Utility.UserDir + DatabaseLinker.FolderConnection + "\\" + connection.uri.Replace(DatabaseLinker.UriConnection + ".", "") + DatabaseLinker.ExtensionConnection;
		}

		// The ribbon's and the task pane's connection lists
		static string Lists(Linker linker)
		{
			// The task pane's combo box is read from its private _connections field. Its items are
			// joined with ", " after "pane: " and appended to the ribbon dump, so one substring
			// test can check either list and the order of its entries.
			ComboBox connections = (ComboBox)typeof(TaskPane).GetField("_connections", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Component.taskPane);
			return linker.Do("ribbon") + "\npane: " + string.Join(", ", connections.Items.Cast<object>());
		}

		// The connection works against the database
		static void AssertOpens(Linker linker, Connection connection)
		{
			int total = 0;
			// Answer returns the texts of the windows it answered, as other tests index into it.
			// An empty result means the search of customer raised no message at all; the three OK
			// answers only close such messages if they appear.
			Assert.Empty(linker.Answer(() => Component.taskPane.Search(connection, "customer", string.Empty, 1, out total), "press {0} OK", "press {0} OK", "press {0} OK"));
			// The customer table holds three rows, matching the "of 3" paging shown in the task
			// pane tests.
			Assert.Equal(3, total);
		}

		[Fact]
		public void AddSavesAWorkingConnectionAndTheListsFollow()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					linker.Answer(() => Press(linker, "Add"), Fill);
					Connection store = Component.connections.Single(c => c.name == "Store");
					// The new connection must also become the selected item of the options list.
					Assert.Equal(store, ((ListBox)Pane(linker).Controls.Find("listBox_Connections", true)[0]).SelectedItem);
					Assert.Contains("name=\"Store\"", File.ReadAllText(FileOf(store)));
					// The pane lists the existing Shop first and the new Store after it.
					Assert.Contains("pane: Shop, Store", Lists(linker));
					Assert.Contains("Store (" + DatabaseLinker.UriCommandConfiguration, Lists(linker));
					AssertOpens(linker, store);
				}
			});
		}

		[Fact]
		public void EditSavesTheChangedConnectionAndTheListsFollow()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					Select(linker, "Shop");
					// The dialog changes only the name box, so the remaining fields keep Shop's
					// values. The assertions then read linker.Connection and
					// linker.ConnectionFile, which checks that the same connection and file were
					// renamed in place.
					linker.Answer(() => Press(linker, "Update"), "set {0} 2 Store;press {0} OK");
					Assert.Equal("Store", linker.Connection.name);
					Assert.Contains("name=\"Store\"", File.ReadAllText(linker.ConnectionFile));
					Assert.Contains("pane: Store", Lists(linker));
					// Shop must be gone from both lists, so a rename replaces the entry rather
					// than adding one.
					Assert.DoesNotContain("Shop", Lists(linker));
					AssertOpens(linker, linker.Connection);
				}
			});
		}

		[Fact]
		public void DuplicateSavesAWorkingCopy()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					Select(linker, "Shop");
					Press(linker, "Duplicate");
					Connection copy = Component.connections.Single(c => c.name == "Shop - " + Properties.Resources.CaptionCopy);
					// The copy needs a uri of its own. Because FileOf builds the file name from
					// the uri, the copy's file would otherwise replace the original's.
					Assert.NotEqual(Linker.ConnectionUri, copy.uri);
					Assert.True(File.Exists(FileOf(copy)));
					Assert.Contains("pane: Shop, Shop - ", Lists(linker));
					AssertOpens(linker, copy);
				}
			});
		}

		[Fact]
		public void RemoveAsksFirstThenDeletesTheConnection()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					Select(linker, "Shop");
					// The first Remove is answered Cancel; the first answered window carries the
					// delete caption, and the connection must survive.
					Assert.Contains(Properties.Resources.CaptionDeleteConnection, linker.Answer(() => Press(linker, "Remove"), "press {0} Cancel")[0]);
					Assert.NotNull(linker.Connection);
					// After confirming, the list is empty, the file is gone and the Username value
					// stored under Linker.Hash is no longer found in the registry.
					linker.Answer(() => Press(linker, "Remove"), "press {0} OK");
					Assert.Empty(Component.connections);
					Assert.False(File.Exists(linker.ConnectionFile));
					Assert.Null(Utility.LoadFromReg(Linker.Hash, "Username"));
					Assert.DoesNotContain("Shop", Lists(linker));
				}
			});
		}

		[Fact]
		public void EditAndRemoveAreRefusedWhileAConfigurationMapIsOpen()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					// Clicking the ribbon's Shop entry opens that connection's configuration map.
					// Both refusals below are each closed with a single OK.
					linker.Do("click Shop");
					Select(linker, "Shop");
					Assert.Contains(Properties.Resources.ErrorCloseConfigMapEdit, linker.Answer(() => Press(linker, "Update"), "press {0} OK")[0]);
					Assert.Contains(Properties.Resources.ErrorCloseConfigMapDelete, linker.Answer(() => Press(linker, "Remove"), "press {0} OK")[0]);
					Assert.NotNull(linker.Connection);
					Assert.True(File.Exists(linker.ConnectionFile));
				}
			});
		}

		[Fact]
		public void ConnectionDialogRefusesOkWithoutSchemaType()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					// The dialog is created directly and shown modelessly, so the script can drive
					// it as window 1. Only the name box is filled, so no schema type is chosen.
					using (DialogConnections dialog = new DialogConnections())
					{
						dialog.Show();
						Assert.Contains(Properties.Resources.ErrorConnectionNoSchemaType, linker.Answer(() => linker.Do("set 1 2 Store", "press 1 OK"), "press {0} OK").Single());
						// A refused OK leaves DialogResult at None, which keeps the dialog open,
						// and the connection list still holds only Shop.
						Assert.Equal(DialogResult.None, dialog.DialogResult);
						Assert.Equal("Shop", Component.connections.Single().name);
					}
				}
			});
		}

		[Fact]
		public void ImportAddsSchemaTypesAndNewConnectionsWithUniqueNames()
		{
			Ui.Run(() =>
			{
				// This linker starts with no loaded connections, but linker.ConnectionFile can
				// still be read below.
				using (Linker linker = new Linker(null, false))
				{
					Assert.Empty(Component.connections);
					string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
					File.Copy(Path.Combine(Linker.Root, "src", "DatabaseLinker", "SchemaTypes", "MySQL.Configuration"), Path.Combine(folder, "MySQL.Configuration"));
					// The configuration holds Shop and a clone with "other" appended to its uri,
					// so the two connections share a name but differ in uri.
					Configuration shops = new Configuration();
					Connection shop = Connection.LoadConnectionFile(linker.ConnectionFile);
					shops.AddConnection(shop);
					Connection other = (Connection)shop.Clone();
					other.uri += "other";
					shops.AddConnection(other);
					Configuration.SaveConfiguration(shops, Path.Combine(folder, "Shops.Configuration"));
					// The file dialog's name box takes several quoted paths separated by a space.
					string files = "\"" + Path.Combine(folder, "MySQL.Configuration") + "\" \"" + Path.Combine(folder, "Shops.Configuration") + "\"";

					// Formatting with "{0}" as the first argument puts the file list in place and
					// leaves {0} in the string, so Answer can still insert the window number.
					linker.Answer(() => Press(linker, "Import"), string.Format(Pick, "{0}", files));
					// The second import of the same files must add nothing more. The first
					// import's two same-named connections come out as Shop and Shop 1, and only
					// one MySQL schema type file exists.
					linker.Answer(() => Press(linker, "Import"), string.Format(Pick, "{0}", files));
					Assert.Equal(new[] { "Shop", "Shop 1" }, Component.connections.Select(c => c.name));
					Assert.Equal("MySQL", Component.schemaTypes.Single().name);
					Assert.Single(Directory.GetFiles(Utility.UserDir + DatabaseLinker.FolderSchemaType, "MySQL*"));
					Assert.Contains("name=\"Shop 1\"", File.ReadAllText(FileOf(Component.connections[1])));
					Assert.Contains("pane: Shop, Shop 1", Lists(linker));
					AssertOpens(linker, linker.Connection);
				}
			});
		}

		[Fact]
		public void ExportWritesTheConnectionsWithTheirSchemaTypes()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".Configuration");
					// A malformed file, imported first, is left free to be written
					File.WriteAllText(file, "<Configuration>");
					Assert.Contains(Resources.ErrorLoadConfiguration, linker.Answer(() => Press(linker, "Import"), string.Format(Pick, "{0}", file), "press {0} OK")[1]);
					// Exactly one window, the save dialog, may be answered. No error or other
					// message may follow the export.
					Assert.Single(linker.Answer(() => Press(linker, "Export"), "set {0} 4 " + file + ";press {0} OK", "press {0} OK"));
					Configuration configuration = Configuration.LoadConfiguration(file);
					// The file now parses and holds the linker's one connection together with its
					// MySQL schema type.
					Assert.Equal(Linker.ConnectionUri, configuration.Connections.Single().uri);
					Assert.Equal("MySQL", configuration.SchemaTypes.Single().name);
				}
			});
		}

		[Fact]
		public void SettingsSavedWithOptionsOkHoldAtTheNextStart()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					// The options dialog's controls are set by control name rather than by window
					// number.
					linker.Answer(() => linker.Do("options"), "set {0} numericUpDown_Records 25;set {0} numericUpDown_Relations 30;set {0} checkBox_TaskPaneTab true;press {0} OK");
					// Settings.xml is already written when OK is pressed, before any disconnect.
					Assert.Contains("<CountShownRecords>25<", File.ReadAllText(Utility.UserDir + "Settings.xml"));
					linker.Disconnect();
					linker.Connect();
					// Reconnecting rebuilds the page and the settings, so the values must come
					// back from the file.
					Assert.Equal(new object[] { 25, 30, true }, new object[] { Pane(linker).ShownRecords, Pane(linker).ShownRelations, Pane(linker).ShowTaskPaneTab });
					Assert.Equal(25, Component.settings.CountShownRecords);
					// The saved task pane tab choice of true leaves the task pane visible after
					// the restart.
					Assert.True(Component.taskPane.PaneVisible);
				}
			});
		}
	}
}
