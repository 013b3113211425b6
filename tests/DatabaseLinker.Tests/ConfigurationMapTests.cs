using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseLinker.Properties;
using Xunit;

namespace DatabaseLinker.Tests
{
	public class ConfigurationMapTests
	{
		// A table topic or a column topic of the active configuration map
		static MindManager.Topic Topic(Linker linker, string table, string column = null)
		{
			// Single throws when no direct subtopic of the central topic, or more than one, has
			// that text, so table and column names must be unique at their level.
			MindManager.Topic topic = linker.App.Active.Central.Subs.L.Single(t => t.Text == table);
			return column == null ? topic : topic.Subs.L.Single(t => t.Text == column);
		}

		// Selects the topics (table or table.column) and presses a button of the document bar shown in the first window
		static void Press(Linker linker, string button, params string[] topics)
		{
			List<MindManager.Topic> all = linker.App.Active.Central.All();
			// A name like "customer.name" splits into table and column; its index in All() plus
			// one is the host's print number, so a topic at index 3 becomes "select 4". Window 1
			// is the first visible top-level form, which must be the bars window opened earlier by
			// "bars".
			linker.Do("select " + string.Join(" ", topics.Select(n => all.IndexOf(Topic(linker, n.Split('.')[0], n.Contains('.') ? n.Split('.')[1] : null)) + 1)), "press 1 " + button);
		}

		[Fact]
		public void ConfigureConnectionOpensTheMapOfTheTablesColumnsAndRelations()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker(c =>
				{
					// r1 joins columns that exist in the database, unlike r2 below; name is saved
					// as header and basic.
					c.Relations.Add(new Relation { uri = "r1", relationName = "Orders", primaryTable = "customer", primaryKey = "id", foreignTable = "orders", foreignKey = "customer_id" });
					c.Tables.Add("note");
					c.Columns.Add(new Column { tableName = "customer", columnName = "name", header = true, basic = true });
					// Saved before a table and a column were dropped from the database
					c.Relations.Add(new Relation { uri = "r2", relationName = "Gone", primaryTable = "customer", primaryKey = "id", foreignTable = "invoice", foreignKey = "customer_id" });
					c.Tables.Add("archive");
					c.Columns.Add(new Column { tableName = "archive", columnName = "id", basic = true });
					c.Columns.Add(new Column { tableName = "customer", columnName = "zip", basic = true });
				}))
				{
					// Click prints only when the command is missing or disabled, so an empty
					// result means Shop ran.
					Assert.Equal("", linker.Do("click Shop"));
					MindManager.Document map = linker.App.Active;
					Assert.Equal("Shop", map.Central.Text);
					// zip was saved but is not in the customer table, so it gets no topic.
					Assert.Equal(new[] { "id", "name", "city" }, Topic(linker, "customer").Subs.L.Select(t => t.Text));
					// note is listed in Tables, which gives it the table strip.
					Assert.Equal(new[] { DatabaseLinker.UriControlStripConfigurationTable }, Topic(linker, "note").Strips);
					// name was saved with header and basic, which give the topic strip and then
					// the basic strip.
					Assert.Equal(new[] { DatabaseLinker.UriControlStripConfigurationTopic, DatabaseLinker.UriControlStripConfigurationBasic }, Topic(linker, "customer", "name").Strips);
					// Single proves r2, whose foreign table invoice does not exist, gives no
					// relationship.
					MindManager.Relationship relation = map.Rels.Single();
					Assert.Same(Topic(linker, "customer", "id"), relation.From);
					Assert.Same(Topic(linker, "orders", "customer_id"), relation.To);
					Assert.Equal("Orders", relation.Callouts.L.Single().Text);
					// No control in the bars window or any other window is listed as disabled.
					Assert.DoesNotContain("[disabled]", linker.Do("bars", "windows"));
				}
			});
		}

		[Fact]
		public void AnInvalidConnectionGivesAWarningAndADisabledBar()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker(c => c.database = "nope"))
				{
					// With the database "nope", clicking Shop opens exactly one modal window; its
					// listing holds the error text, and it is answered by pressing its OK.
					Assert.Contains(Resources.ErrorConfiguratonConnectionInvalid, linker.Answer(() => linker.Do("click Shop"), "press {0} OK").Single());
					Assert.Empty(linker.App.Active.Central.Subs.L);
					// Split gives one more piece than there are matches, so 6 means exactly five
					// "[disabled]" markers in the listing.
					Assert.Equal(6, linker.Do("bars", "windows").Split(new[] { "[disabled]" }, StringSplitOptions.None).Length);
				}
			});
		}

		[Fact]
		public void TheBarMarksColumnsAndTablesRelatesColumnsAndSavesTheConnection()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					// The customer record goes into the map that is already open, so that is map 1
					// and the configuration map opened next is map 2, as switch 1 and switch 2
					// rely on below.
					linker.AddRecords("customer", 0);
					linker.Do("click Shop", "bars");
					Press(linker, "Topic text", "customer.name");
					Press(linker, "Basic property", "customer.name", "customer.city");
					// Pressing Basic property again on city alone removes its mark: only name is
					// saved and city ends with no strips.
					Press(linker, "Basic property", "customer.city");
					// A table topic and a column topic are selected, yet only the table note is
					// saved as hidden.
					Press(linker, "Hidden table", "note", "orders.id");
					Press(linker, "Relate columns", "customer.id", "orders.customer_id");
					// With no topics given, select clears the selection.
					Press(linker, "Save configuration");

					Connection saved = Connection.LoadConnectionFile(linker.ConnectionFile);
					Relation relation = saved.Relations.Single();
					// The relation name is built as "table: column -> table: column".
					Assert.Equal("customer: id -> orders: customer_id", relation.relationName);
					Assert.Equal("customer id orders customer_id", string.Join(" ", relation.primaryTable, relation.primaryKey, relation.foreignTable, relation.foreignKey));
					Assert.Equal(new[] { "note" }, saved.Tables);
					Column name = saved.Columns.Single();
					Assert.True(name.columnName == "name" && name.header && name.basic);
					// The title "[name]" comes from marking name as topic text.
					Assert.Equal("[name]", saved.TopicTitles.Single().value);
					// Topic 2 of map 1 is the customer record added above; its business type menu
					// lists the saved relation under a Relations popup.
					Assert.Contains("popup Relations\n  customer: id -> orders: customer_id (", linker.Do("switch 1", "select 2", "menu"));

					// Closing and reopening rebuilds the map from the saved file, so these checks
					// mirror what the buttons set.
					linker.Do("switch 2", "close", "click Shop");
					Assert.Equal(new[] { DatabaseLinker.UriControlStripConfigurationTopic, DatabaseLinker.UriControlStripConfigurationBasic }, Topic(linker, "customer", "name").Strips);
					Assert.Empty(Topic(linker, "customer", "city").Strips);
					Assert.Equal(new[] { DatabaseLinker.UriControlStripConfigurationTable }, Topic(linker, "note").Strips);
					Assert.Equal("customer: id -> orders: customer_id", linker.App.Active.Rels.Single().Callouts.L.Single().Text);
				}
			});
		}

		[Fact]
		public void RelatingNeedsTwoColumnsAndTheSwitchesDisableConfiguringAndRelating()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					linker.Do("click Shop", "bars");
					// One column alone, a table with a column, and three columns each add no
					// relationship.
					Press(linker, "Relate columns", "customer.id");
					Press(linker, "Relate columns", "customer", "orders.customer_id");
					Press(linker, "Relate columns", "customer.id", "orders.customer_id", "employee.boss_id");
					Assert.Empty(linker.App.Active.Rels);

					// With AllowEditRelations off, the reopened map's bar lists the Relate columns
					// button as disabled.
					Linker.SwitchedOff(DatabaseLinker.RegistryAllowEditRelations, () => Assert.Contains("\"Relate columns\" [disabled]", linker.Do("close", "click Shop", "bars", "windows")));
					// With AllowEditConnections off, Click finds Shop but it is disabled, so only
					// "disabled" is printed.
					Linker.SwitchedOff(DatabaseLinker.RegistryAllowEditConnections, () => Assert.Equal("disabled\n", linker.Do("click Shop")));
				}
			});
		}
	}
}
