/*
 * Tests the commands and property edits on record topics, the topics that linker.AddRecords
 * creates from table rows. Each test builds a map, changes rows directly with SQL where needed,
 * and then runs a scripted select, refresh, edit or command click. It then compares the topic's
 * text, custom properties and business type uri with the database values. The record commands are
 * shown disabled by the expiry check, so Click raises the registered command itself. The first
 * record added under the central topic is topic 2.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DatabaseLinker.Tests
{
	public class RecordTests
	{
		// Selects topic 2, the first customer record, and clicks a command behind the expiry check
		static void Click(Linker linker, string command)
		{
			linker.Do("select 2");
			// Single throws unless exactly one command has the registered name. Raising the click
			// skips the disabled state that the menu shows.
			linker.App.Cmds.L.Single(c => c.RegisteredName == command).RaiseClick();
		}

		static object Name(int id)
		{
			return Db.Value("SELECT name FROM customer WHERE id = " + id);
		}

		[Fact]
		public void TheCommandsOfARecordTopicAreDisabledByTheExpiryCheck()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					linker.AddRecords("customer", 0);
					string menu = linker.Do("select 2", "menu");
					// Exactly four entries of the record's menu are disabled, and clicking Info
					// through the script only reports "disabled".
					Assert.Equal(4, menu.Split('\n').Count(l => l.EndsWith("[disabled]")));
					Assert.Equal("disabled\n", linker.Do("click " + DatabaseLinker.UriCommandInfo));
				}
			});
		}

		[Fact]
		public void RefreshReadsTheRecordAgainAndMakesTheTopicOfflineWithTheLastValuesWhenItIsGone()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					MindManager.Topic topic = linker.AddRecords("customer", 0)[0];
					// The second employee row, Ann with id 2, becomes topic 3 beside the customer.
					MindManager.Topic ann = linker.AddRecords("employee", 1)[0];
					Db.Run("UPDATE employee SET boss_id = NULL WHERE id = 2");
					linker.Do("select 3", "refresh", "edit name Anny");
					// After the refresh, the NULL boss_id shows as an empty property. Writing Ann
					// back through the name edit must keep the column NULL rather than store an
					// empty string.
					Assert.Equal("", ann.GetCustomPropertyValue("boss_id"));
					Assert.Equal(DBNull.Value, Db.Value("SELECT boss_id FROM employee WHERE id = 2"));

					Db.Run("UPDATE customer SET name = 'Anne', city = 'Paris' WHERE id = 1");
					linker.Do("select 2", "refresh");
					// The topic text joins name and city, so the refresh rebuilds it from the
					// changed row.
					Assert.Equal("Anne Paris", topic.Text);
					Assert.Equal("Paris", topic.GetCustomPropertyValue("city"));

					Db.Run("DELETE FROM customer WHERE id = 1");
					linker.Do("refresh");
					// When the row is gone, the refresh switches the topic to a registered offline
					// business type whose uri starts with the offline prefix and a dot. The topic
					// keeps its last text and properties.
					Assert.StartsWith(DatabaseLinker.UriBusinessTypeOffline + ".", topic.BusinessTypeUri);
					Assert.NotNull(linker.App.Types.Find(topic.BusinessTypeUri));
					Assert.Equal("Anne Paris", topic.Text);
					Assert.Equal("Paris", topic.GetCustomPropertyValue("city"));
				}
			});
		}

		[Fact]
		public void EditingAPropertyWritesTheRecordBackAlsoWithAnEmptyOrATimeColumn()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					// The added TIME column with a default tests that writing the record back
					// keeps a time value intact.
					Db.Run("ALTER TABLE employee ADD start TIME DEFAULT '08:30:00'");
					linker.AddRecords("employee", 0);
					// An empty script result means the edit went through without a message. The
					// asserts below check that NULL and TIME columns are unchanged and that the
					// other row is untouched.
					Assert.Equal("", linker.Do("select 2", "edit name Chief"));
					Assert.Equal("Chief", Db.Value("SELECT name FROM employee WHERE id = 1"));
					Assert.Equal(DBNull.Value, Db.Value("SELECT boss_id FROM employee WHERE id = 1"));
					Assert.Equal(new TimeSpan(8, 30, 0), Db.Value("SELECT start FROM employee WHERE id = 1"));
					Assert.Equal("Ann", Db.Value("SELECT name FROM employee WHERE id = 2"));
				}
			});
		}

		[Fact]
		public void EditingIsRefusedWhenTheSwitchIsOffForARecordWithoutKeyAndForAnOfflineOne()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					linker.AddRecords("customer", 0);
					linker.AddRecords("note", 0);
					// While the edit switch is off, the customer edit is cancelled.
					Linker.SwitchedOff(DatabaseLinker.RegistryAllowEditMbo, () => Assert.Equal("cancelled\n", linker.Do("select 2", "edit name Zoe")));
					// The note table has no key, so its edit is cancelled even with the switch on,
					// and the row keeps "hello".
					Assert.Equal("cancelled\n", linker.Do("select 3", "edit text bye"));
					Assert.Equal("hello", Db.Value("SELECT text FROM note"));

					// After Disconnect the topic is offline, and an edit of it is cancelled
					// without touching the row.
					Click(linker, DatabaseLinker.UriCommandDisconnect);
					Assert.Equal("cancelled\n", linker.Do("edit name Zoe"));
					Assert.Equal("Anna", Name(1));
				}
			});
		}

		[Fact]
		public void EditingAndRefreshAreRefusedAndTheTopicMarkedWhenTheConnectionFails()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					MindManager.Topic topic = linker.AddRecords("customer", 0)[0];
					// Pointing the connection object at a missing database makes every access
					// fail.
					linker.Connection.database = "missing";
					Assert.Equal("cancelled\n", linker.Do("select 2", "edit name Zoe"));
					// The failed edit is cancelled and marks the topic with the no-connection
					// variation.
					Assert.Equal(DatabaseLinker.UriBusinessTypeVariationNoConnection, topic.BusinessTypeVariationUri);
					Db.Run("UPDATE customer SET city = 'Paris' WHERE id = 1");
					Assert.Contains("cannot be reached", linker.Answer(() => linker.Do("refresh"), "press {0} OK").Single());
					// The failed refresh shows a "cannot be reached" message and keeps Berlin
					// although the row now says Paris.
					Assert.Equal("Berlin", topic.GetCustomPropertyValue("city"));

					linker.Connection.database = "dblinker";
					linker.Do("edit name Zoe");
					// Once the database is restored, a successful edit clears the variation and
					// writes the row.
					Assert.Equal("", topic.BusinessTypeVariationUri);
					Assert.Equal("Zoe", Name(1));
				}
			});
		}

		[Fact]
		public void InfoShowsServerDatabaseAndTable()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					linker.AddRecords("customer", 0);
					string shown = linker.Answer(() => Click(linker, DatabaseLinker.UriCommandInfo), "press {0} OK").Single();
					Assert.Contains(": localhost ", shown);
					Assert.Contains(": dblinker ", shown);
					Assert.Contains(": customer", shown);
				}
			});
		}

		[Fact]
		public void DisconnectMakesTheTopicOfflineWithItsProperties()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					MindManager.Topic topic = linker.AddRecords("customer", 0)[0];
					Click(linker, DatabaseLinker.UriCommandDisconnect);
					Assert.StartsWith(DatabaseLinker.UriBusinessTypeOffline + ".", topic.BusinessTypeUri);
					// The offline uri is also stored in the topic's DatabaseLinker attribute, in
					// the business type uri attribute.
					Assert.Equal(topic.BusinessTypeUri, topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeBusinessTypeUri));
					Assert.Equal(new[] { "name = Anna", "city = Berlin" }, topic.Props.L.Select(p => p.Name + " = " + p.Value));
				}
			});
		}

		[Fact]
		public void ConvertTurnsThePropertiesIntoSubtopicsAlsoAnEmptyOne()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					MindManager.Topic topic = linker.AddRecords("employee", 0)[0];
					Click(linker, DatabaseLinker.UriCommandConvert);
					Assert.Equal("", topic.BusinessTypeUri);
					Assert.Empty(topic.Props.L);
					Assert.False(topic.ContainsAttributesNamespace(DatabaseLinker.Uri));
					// Each former property becomes a subtopic named after its column with exactly
					// one child holding the value, so the NULL boss_id gives an empty child.
					Assert.Equal(new[] { "name: Boss", "boss_id: " }, topic.Subs.L.Select(t => t.Text + ": " + t.Subs.L.Single().Text));
				}
			});
		}

		[Fact]
		public void EditGivesTheTopicTheBusinessTypeOfTheChosenBasicColumns()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					MindManager.Topic topic = linker.AddRecords("customer", 0)[0];
					string before = topic.BusinessTypeUri;
					object[] checkedItems = null;
					// Click blocks while DialogBusinessTypes is open, so a WinForms timer polls
					// every 100 ms on the UI thread for the visible dialog. Once the dialog is
					// found, the timer stops first, so the handler acts only once. The handler
					// then records the checked columns, unchecks the first one and presses the
					// accept button.
					Timer timer = new Timer { Interval = 100 };
					timer.Tick += (s, e) =>
					{
						Form dialog = Application.OpenForms.OfType<DialogBusinessTypes>().FirstOrDefault(f => f.Visible);
						if (dialog == null)
							return;
						timer.Stop();
						CheckedListBox columns = dialog.Controls.OfType<CheckedListBox>().Single();
						checkedItems = columns.CheckedItems.Cast<object>().ToArray();
						columns.SetItemChecked(0, false);
						((Button)dialog.AcceptButton).PerformClick();
					};
					timer.Start();
					Click(linker, DatabaseLinker.UriCommandEdit);
					timer.Dispose();
					// Before the change, both name and city are checked as basic columns.
					Assert.Equal(new object[] { "name", "city" }, checkedItems);

					Assert.NotEqual(before, topic.BusinessTypeUri);
					Assert.NotNull(linker.App.Types.Find(topic.BusinessTypeUri));
					// With name unchecked, only city stays basic, and the topic gets a new
					// registered business type.
					Assert.Equal(new[] { "name False Anna", "city True Berlin" }, topic.Props.L.Select(p => p.Name + " " + p.Basic + " " + p.Value));
				}
			});
		}

		[Fact]
		public void EditIsRefusedWhenTheSwitchIsOff()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker())
				{
					linker.AddRecords("customer", 0);
					// An empty answer list means the edit dialog never opened, so the Cancel
					// answer is never used.
					Linker.SwitchedOff(DatabaseLinker.RegistryAllowEditVisualisations, () => Assert.Empty(linker.Answer(() => Click(linker, DatabaseLinker.UriCommandEdit), "press {0} Cancel")));
				}
			});
		}
	}
}
