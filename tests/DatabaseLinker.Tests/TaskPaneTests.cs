/*
 * Tests the task pane that Browse Databases toggles. Browse opens it from the ribbon, picks the
 * Shop connection and a table by window number, and returns the window dump. Find then fetches the
 * one list box, combo box or grid from the pane's controls so cells and items can be checked. The
 * tests cover hidden tables, paging and search of records, adding chosen rows as record topics
 * under the selected topic, and topic titles built from a pattern.
 */
using System.Linq;
using System.Windows.Forms;
using Elnerex;
using Xunit;

namespace DatabaseLinker.Tests
{
	public class TaskPaneTests
	{
		// Shows the task pane from the ribbon and chooses the connection and a table in it; returns what the pane shows
		static string Browse(Linker linker, string table)
		{
			return linker.Do("click Browse Databases", "taskpane", "set 1 14 Shop", "set 1 13 " + table, "windows");
		}

		static T Find<T>()
		{
			// Only the pane's direct child controls are searched, and Single throws unless exactly
			// one is of type T.
			return Component.taskPane.Controls.OfType<T>().Single();
		}

		[Fact]
		public void BrowseDatabasesShowsAndHidesTheTaskPane()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					Assert.False(linker.App.Panes.L.Single().Visible);
					linker.Do("click Browse Databases");
					Assert.True(linker.App.Panes.L.Single().Visible);
					Assert.Contains("ComboBox", linker.Do("taskpane", "windows"));
					linker.Do("click Browse Databases");
					Assert.False(linker.App.Panes.L.Single().Visible);
				}
			});
		}

		[Fact]
		public void ManageConnectionsOpensTheOptionsAndAddConnectionAddsAConnectionToConfigureAndBrowse()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					// Manage Connections opens a window whose text contains Options, and the test
					// closes it with Cancel.
					Assert.Contains("Options", linker.Answer(() => linker.Do("click Manage Connections"), "press {0} Cancel").Single());

					// The script reports the Add Connection command as disabled, so its registered
					// command is raised directly.
					Assert.Contains("disabled", linker.Do("click Add Connection"));
					linker.Answer(() => linker.App.Cmds.L.Single(c => c.RegisteredName == DatabaseLinker.UriCommandAddConnection).RaiseClick(),
						"set {0} 2 Shop 2; set {0} 4 MySQL; set {0} 7 localhost; set {0} 9 dblinker; press {0} OK");
					Connection added = Component.connections.Single(c => c.name == "Shop 2");
					// RemoveKey gets the uri without its connection prefix, the same name FileOf
					// uses for a connection's file.
					Utility.RemoveKey(added.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty));

					string ribbon = linker.Do("ribbon");
					Assert.Contains("Shop (" + DatabaseLinker.UriCommandConfiguration + "." + Linker.Hash + ")", ribbon);
					Assert.Contains("Shop 2 (", ribbon);
					// The pane's combo box lists Shop first and the added connection second.
					Assert.Equal(new object[] { Component.connections[0], added }, Find<ComboBox>().Items.Cast<object>());
					Assert.Contains(added, ((ListBox)Component.optionPane.Controls.Find("listBox_Connections", true)[0]).Items.Cast<object>());
				}
			});
		}

		[Fact]
		public void AConnectionShowsItsTablesWithoutTheHiddenOnes()
		{
			Ui.Run(() =>
			{
				// The note table is listed in the connection's Tables, and the schema type's
				// hidden data lists orders.
				using (Linker linker = new Linker(c => c.Tables.Add("note")))
				{
					Component.schemaTypes.Single().HideData.Tables.Add(new Table { database = "dblinker", name = "orders" });
					Browse(linker, "customer");
					string[] tables = Find<ListBox>().Items.Cast<object>().Select(t => t.ToString()).ToArray();
					Assert.Empty(new[] { "customer", "employee" }.Except(tables));
					// Neither note nor orders may appear, while customer and employee must remain.
					Assert.Empty(new[] { "note", "orders" }.Intersect(tables));
				}
			});
		}

		[Fact]
		public void ATableIsSearchedAndPaged()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					Component.settings.CountShownRecords = 2;
					// With two records a page, the three customers give a first page of 1-2.
					Assert.Contains("Records 1-2 of 3", Browse(linker, "customer"));
					Assert.Equal(2, Find<DataGridView>().Rows.Count);

					string next = linker.Do("press 1 Next >", "windows");
					Assert.Contains("Records 3-3 of 3", next);
					// The last page shows the single record 3-3, Carla, with Next disabled.
					Assert.Contains("\"Next >\" [disabled]", next);
					Assert.Equal("Carla", Find<DataGridView>().Rows[0].Cells["name"].Value);
					Assert.Contains("Records 1-2 of 3", linker.Do("press 1 < Previous", "windows"));

					// Searching "Berlin" keeps Anna and Carla. "Paris" matches nothing and shows
					// 0-0 of 0, and an empty search shows all three again.
					Assert.Contains("Records 1-2 of 2", linker.Do("set 1 11 Berlin", "press 1 Search", "windows"));
					Assert.Equal(new object[] { "Anna", "Carla" }, Find<DataGridView>().Rows.Cast<DataGridViewRow>().Select(r => r.Cells["name"].Value));
					Assert.Contains("Records 0-0 of 0", linker.Do("set 1 11 Paris", "press 1 Search", "windows"));
					Assert.Contains("Records 1-2 of 3", linker.Do("set 1 11 ", "press 1 Search", "windows"));
				}
			});
		}

		[Fact]
		public void ChosenRecordsAreAddedUnderTheSelectedTopicAsRecordTopics()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					linker.Do("add Customers", "select 2");
					Browse(linker, "customer");
					DataGridView grid = Find<DataGridView>();
					grid.ClearSelection();
					grid.Rows[0].Selected = grid.Rows[2].Selected = true;
					// The first and third rows go under the selected topic 2, and then a note row
					// goes directly under the central topic, which explains the deeper indent of
					// topics 3 and 4.
					linker.Do("press 1 Add to map", "select 1", "set 1 13 note", "press 1 Add to map");

					string map = linker.Do("print");
					Assert.Contains("    3 Anna Berlin [type " + DatabaseLinker.UriBusinessTypeIdentifier + ".test.", map);
					Assert.Contains("    4 Carla Berlin [type " + DatabaseLinker.UriBusinessTypeIdentifier + ".test.", map);
					Assert.Contains("  5 hello Anna [type " + DatabaseLinker.UriBusinessTypeNoIdentifier + ".test.", map);
					MindManager.Topic carla = linker.Topic(4);
					Assert.Equal(new[] { "name = Carla", "city = Berlin" }, carla.Props.L.Select(p => p.Name + " = " + p.Value));
					Assert.NotNull(linker.App.Types.Find(carla.BusinessTypeUri));
					// Every one of these DatabaseLinker attributes must be set on the record
					// topic.
					foreach (string attribute in new[] { "Uri", "ConnectionUri", "Server", "Database", "Table", "Title", "Data" })
						Assert.NotEqual("", carla.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(attribute));
					Assert.Equal("customer", carla.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeTable));
					Assert.Equal(new[] { "text = hello", "author = Anna" }, linker.Topic(5).Props.L.Select(p => p.Name + " = " + p.Value));
				}
			});
		}

		[Fact]
		public void ARecordTakesItsTitleFromTheConnectionsTopicTitle()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker(c => c.TopicTitles.Add(new TopicTitle("orders", "[item] for [customer_id]"))))
				{
					// Each bracketed column name in the title pattern is replaced by the row's
					// value, so the first order's item Lamp and customer_id 1 give "Lamp for 1".
					Assert.Equal("Lamp for 1", linker.AddRecords("orders", 0)[0].Text);
				}
			});
		}
	}
}
