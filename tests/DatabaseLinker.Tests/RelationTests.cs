/*
 * Tests relation topics built on four relations that the Relations helper adds to the test
 * connection. Choose raises a relation command from the popup of a record topic's business type
 * menu and returns the relation topic it appended. Children renders the related-record children as
 * text plus the part of their variation uri after "variation.", such as new, read, out.of.date or
 * orphan. The tests change rows, refresh, or edit the relation topic's Start, Count and Search
 * properties, and then compare that rendering.
 */
using System.Linq;
using Xunit;

namespace DatabaseLinker.Tests
{
	public class RelationTests
	{
		static void Relations(Connection connection)
		{
			// r1 and r4 link customer ids to orders and phone, r2 links employee to itself through
			// boss_id, and r3 links customer names to note authors; note has no key column.
			connection.Relations.Add(new Relation { uri = "r1", relationName = "Orders", primaryTable = "customer", primaryKey = "id", foreignTable = "orders", foreignKey = "customer_id" });
			connection.Relations.Add(new Relation { uri = "r2", relationName = "Staff", primaryTable = "employee", primaryKey = "id", foreignTable = "employee", foreignKey = "boss_id" });
			connection.Relations.Add(new Relation { uri = "r3", relationName = "Notes", primaryTable = "customer", primaryKey = "name", foreignTable = "note", foreignKey = "author" });
			connection.Relations.Add(new Relation { uri = "r4", relationName = "Phone", primaryTable = "customer", primaryKey = "id", foreignTable = "phone", foreignKey = "customer_id" });
		}

		static void Select(Linker linker, MindManager.Topic topic)
		{
			// The selection is replaced, so later commands and AddRecords act on this topic only.
			linker.App.Active.Sel.RemoveAll();
			linker.App.Active.Sel.Add(topic);
		}

		// Chooses a relation in the Relations popup of the record topic's menu; the expiry check keeps the command disabled, so its click is raised; returns the relation topic
		static MindManager.Topic Choose(Linker linker, MindManager.Topic record, string relation)
		{
			Select(linker, record);
			// The business type menu must hold exactly one popup, and that popup exactly one item
			// with the caption. The new relation topic is taken as the record's last child.
			linker.App.Types.Find(record.BusinessTypeUri).Menu.L.Single(c => c.IsPopup).Items.L.Single(c => c.Caption == relation).Cmd.RaiseClick();
			return record.Subs.L.Last();
		}

		// The child topics as text and variation
		static string Children(MindManager.Topic topic)
		{
			// The 10 skipped characters are the length of "variation.", so a variation of
			// "...variation.out.of.date" renders as "out.of.date".
			return string.Join(", ", topic.Subs.L.Select(t => t.Text + " " + t.BusinessTypeVariationUri.Substring(t.BusinessTypeVariationUri.IndexOf("variation.") + 10)));
		}

		[Fact]
		public void ChoosingARelationOfARecordAddsARelationTopicListingTheRelatedRecords()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker(Relations))
				{
					MindManager.Topic anna = linker.AddRecords("customer", 0)[0];
					string menus = linker.Do("select 2", "menu", "strips");
					// The relations are listed as Phone, Notes, Orders, the reverse of the order
					// in which they were added, both in the popup and in the Explore relations
					// strip.
					Assert.Contains("popup Relations\n  Phone (" + DatabaseLinker.UriCommandRelation + ".test.r4) [disabled]\n  Notes (" + DatabaseLinker.UriCommandRelation + ".test.r3) [disabled]\n  Orders (" + DatabaseLinker.UriCommandRelation + ".test.r1) [disabled]\n", menus);
					Assert.Contains("(Explore relations)\n  Phone (" + DatabaseLinker.UriCommandRelation + ".test.r4) [disabled]\n  Notes (" + DatabaseLinker.UriCommandRelation + ".test.r3) [disabled]\n  Orders (", menus);

					MindManager.Topic orders = Choose(linker, anna, "Orders");
					Assert.Equal("Orders", orders.Text);
					Assert.Equal(DatabaseLinker.UriBusinessTypeRelation, orders.BusinessTypeUri);
					Assert.Same(orders, linker.App.Active.Sel.L.Single());
					// A new relation topic starts at Start 1, Count 10 and an empty Search.
					Assert.Contains("Start = 1\n        Count = 10\n        Search = \n", linker.Do("print"));
					Assert.Equal("1 Lamp new, 1 Desk new", Children(orders));
					// Topic 4, a related order, offers no Relations popup.
					Assert.DoesNotContain("Relations", linker.Do("select 4", "menu"));

					// A related table with one column besides its key: that column is the basic property
					MindManager.Topic phone = Choose(linker, anna, "Phone").Subs.L.Single();
					Assert.Equal("555 number True", phone.Text + " " + string.Join(", ", phone.Props.L.Select(p => p.Name + " " + p.Basic)));
				}
			});
		}

		[Fact]
		public void ARelationOfATableToItselfListsTheRecordsBelowTheRecord()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker(Relations))
				{
					MindManager.Topic staff = Choose(linker, linker.AddRecords("employee", 0)[0], "Staff");
					// Ann and Ben both have boss_id 1, so they are listed under the first
					// employee.
					Assert.Equal("Ann 1 new, Ben 1 new", Children(staff));
				}
			});
		}

		[Fact]
		public void ARefreshMarksTheChildrenNewReadOutOfDateOrOrphan()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker(Relations))
				{
					Db.Run("INSERT INTO orders VALUES (13, 1, 'Bed')");
					MindManager.Topic orders = Choose(linker, linker.AddRecords("customer", 0)[0], "Orders");
					Db.Run("UPDATE orders SET item = 'Lamp2' WHERE id = 10", "DELETE FROM orders WHERE id = 11", "INSERT INTO orders VALUES (14, 1, 'Sofa')");
					linker.Do("refresh");
					// Of the rows shown before the refresh, the changed one becomes out.of.date,
					// the deleted one orphan and the unchanged Bed read. Sofa was inserted
					// afterwards and shows as new.
					Assert.Equal("1 Lamp out.of.date, 1 Desk orphan, 1 Bed read, 1 Sofa new", Children(orders));
				}
			});
		}

		[Fact]
		public void ChangingCountStartOrSearchOfARelationTopicChangesItsChildren()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker(Relations))
				{
					// With one relation object shown, the relation topic lists only the first
					// order.
					Component.settings.CountShownRelationObjects = 1;
					MindManager.Topic orders = Choose(linker, linker.AddRecords("customer", 0)[0], "Orders");
					Assert.Equal("1 Lamp new", Children(orders));
					linker.Do("edit Start 2");
					// Moving Start to 2 brings Desk in as new and leaves Lamp outside the window
					// as orphan.
					Assert.Equal("1 Lamp orphan, 1 Desk new", Children(orders));
					linker.Do("edit Start 1", "edit Count 2");
					Assert.Equal("1 Lamp read, 1 Desk read", Children(orders));
					linker.Do("edit Search desk");
					// Searching "desk" keeps only Desk and leaves Lamp as orphan.
					Assert.Equal("1 Lamp orphan, 1 Desk read", Children(orders));
				}
			});
		}

		[Fact]
		public void TheChildrenOfATableWithoutKeyCountEqualRecords()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker(Relations))
				{
					Db.Run("INSERT INTO note VALUES ('hello', 'Anna'), ('bye', 'Anna'), ('other', 'Bert')");
					MindManager.Topic notes = Choose(linker, linker.AddRecords("customer", 0)[0], "Notes");
					// Equal rows of a keyless table share one child, and the count in parentheses
					// appears above one; the two "hello Anna" rows give "(2)".
					Assert.Equal("hello Anna (2) new, bye Anna new", Children(notes));
					Db.Run("DELETE FROM note WHERE text = 'hello' LIMIT 1", "INSERT INTO note VALUES ('bye', 'Anna')");
					linker.Do("refresh");
					// Both counts changed, so both children are out.of.date.
					Assert.Equal("hello Anna out.of.date, bye Anna (2) out.of.date", Children(notes));
					linker.Do("edit Search bye");
					Assert.Equal("hello Anna orphan, bye Anna (2) read", Children(notes));
				}
			});
		}

		[Fact]
		public void ARecordUnderARecordShowsWhetherTheyAreRelated()
		{
			Ui.Run(() =>
			{
				using (Linker linker = new Linker(Relations))
				{
					Db.Run("ALTER TABLE note ADD stars TINYINT DEFAULT 1", "INSERT INTO note VALUES ('bye', 'Bert', 2)");
					MindManager.Topic anna = linker.AddRecords("customer", 0)[0];
					Select(linker, anna);
					MindManager.Topic[] orders = linker.AddRecords("orders", 0, 2);
					// An order added under Anna is marked strong when it belongs to her and
					// potential when it does not. The same holds for the notes below, where the
					// two OK answers must stay unused.
					Assert.Equal(new[] { DatabaseLinker.UriControlStripRelationStrong }, orders[0].Strips);
					Assert.Equal(new[] { DatabaseLinker.UriControlStripRelationPotential }, orders[1].Strips);
					Select(linker, anna);
					MindManager.Topic[] notes = null;
					Assert.Empty(linker.Answer(() => notes = linker.AddRecords("note", 0, 1), "press {0} OK", "press {0} OK"));
					Assert.Equal(new[] { DatabaseLinker.UriControlStripRelationStrong }, notes[0].Strips);
					Assert.Equal(new[] { DatabaseLinker.UriControlStripRelationPotential }, notes[1].Strips);

					Select(linker, linker.App.Active.Central);
					Select(linker, linker.AddRecords("employee", 0)[0]);
					MindManager.Topic ann = linker.AddRecords("employee", 1)[0];
					Select(linker, ann);
					MindManager.Topic ben = linker.AddRecords("employee", 2)[0];
					// Ann's boss_id points at the employee above her, so she is strong. Ben is
					// potential under Ann, because his boss_id points at the first employee.
					Assert.Equal(DatabaseLinker.UriControlStripRelationStrong, ann.Strips[0]);
					Assert.Equal(DatabaseLinker.UriControlStripRelationPotential, ben.Strips[0]);
				}
			});
		}
	}
}
