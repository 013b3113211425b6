// Stand-in for MindManager: the typed commands a user gives the host instead of using its window
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using WF = System.Windows.Forms;

namespace MindManager
{
	public class Host
	{
		public const string Help = @"help                        this text
new                         new map
open <file>                 open a map file
save [<file>]               save the map (without a file: where it was opened or saved)
maps                        list the maps (* active)
switch <n>                  activate map n
close                       close the active map
print                       topics, properties, attributes and relationships of the map
select <n> [<m> ...]        select topics by print number (first is primary)
add <text>                  add a subtopic to the primary topic (or the central topic)
delete                      delete the selected topics
ribbon                      ribbon tabs, groups and commands
menu                        context menu of the primary topic's business type
strips                      control strips of the primary topic and their menus
click <caption or name>     click a command
edit <property> <value>     edit a property of the primary topic
refresh                     refresh the primary topic's business type
relate <n> <m> [<callout>]  relationship from topic n to topic m
options                     the options window
taskpane                    show the visible task panes
bars                        show the document bars of the map
windows                     open windows and their controls
set <window> <control> <value>  set the text, item, check or number of a control
                            (a control by its name, text or number in windows)
press <window> <control>    press a button
quit                        end
";

		public readonly Application App;

		public Host(Application application)
		{
			App = application;
		}

		Document Doc => App.Active ?? throw new InvalidOperationException("no map open");
		Topic Primary => Doc.Sel.L.FirstOrDefault() ?? throw new InvalidOperationException("no topic selected");
		Topic Number(string n) => Doc.Central.All()[int.Parse(n) - 1];

		// Runs one command line and returns what it prints
		public string Execute(string line)
		{
			StringBuilder o = new StringBuilder();
			try
			{
				Run(line.Trim(), o);
			}
			catch (Exception e)
			{
				o.AppendLine("error: " + e.Message);
			}
			return o.ToString();
		}

		void Run(string line, StringBuilder o)
		{
			int space = line.IndexOf(' ');
			string command = space < 0 ? line : line.Substring(0, space), a = space < 0 ? "" : line.Substring(space + 1).Trim();
			string[] args = a.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			switch (command)
			{
				case "":
				case "quit":
					break;
				case "help":
					o.Append(Help);
					break;
				case "new":
					App.Docs.Add();
					break;
				case "open":
					App.Docs.Open(a);
					break;
				case "save":
					Doc.SaveAs(a == "" ? Doc.FullName : a);
					break;
				case "maps":
					for (int i = 0; i < App.Docs.Count; i++)
						o.AppendLine((i + 1) + (App.Docs.L[i] == App.Active ? " * " : "   ") + App.Docs.L[i].Central.Text + " " + App.Docs.L[i].FullName);
					break;
				case "switch":
					App.Docs.L[int.Parse(a) - 1].Activate();
					break;
				case "close":
					Doc.Close();
					break;
				case "print":
					Print(o);
					break;
				case "select":
					List<Topic> selected = a.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(Number).ToList();
					Doc.Sel.RemoveAll();
					selected.ForEach(Doc.Sel.Add);
					break;
				case "add":
					(Doc.Sel.L.FirstOrDefault() ?? Doc.Central).AddSubTopic(a);
					break;
				case "delete":
					foreach (Topic topic in Doc.Sel)
						topic.Delete();
					break;
				case "ribbon":
					foreach (RibbonTab tab in App.Tabs.L)
					{
						o.AppendLine("tab " + tab.Caption);
						foreach (RibbonGroup group in tab.Items.L)
						{
							o.AppendLine("  group " + group.Caption);
							List(group.Items, "    ", o);
						}
					}
					break;
				case "menu":
					BusinessType type = App.Types.Find(Primary.BusinessTypeUri);
					if (type != null)
						List(type.Menu, "", o);
					break;
				case "strips":
					foreach (string uri in Primary.Strips)
					{
						ControlStripType strip = App.Strips.Find(uri);
						o.AppendLine("strip " + uri + (strip == null ? "" : " (" + strip.FriendlyName + ")"));
						if (strip != null)
							List(strip.Menu, "  ", o);
					}
					break;
				case "click":
					Click(a, o);
					break;
				case "edit":
					Edit(args[0], a.Substring(args[0].Length).Trim(), o);
					break;
				case "refresh":
					Primary.Refresh();
					break;
				case "relate":
					Number(args[0]).AllRelationships.AddToTopic(Number(args[1]), args.Length > 2 ? args[2] : "");
					break;
				case "options":
					o.AppendLine(ShowOptions(App.Pages.L, null) ? "ok" : "cancelled");
					break;
				case "taskpane":
					foreach (TaskPane pane in App.Panes.L.Where(p => p.Visible))
						Show(pane.Caption, new[] { pane }, WF.DockStyle.Fill);
					break;
				case "bars":
					Show("Document bars", Doc.Bars.L.Where(b => b.Visible), WF.DockStyle.Top);
					break;
				case "windows":
					Windows(o);
					break;
				case "set":
					Set(Find(args[0], args[1]), args.Length > 2 ? args[2] : "");
					break;
				case "press":
					((WF.IButtonControl)Find(args[0], a.Substring(args[0].Length).Trim())).PerformClick();
					break;
				default:
					o.AppendLine("unknown command " + command + " (see help)");
					break;
			}
		}

		static string Short(object value)
		{
			string text = (Convert.ToString(value, CultureInfo.InvariantCulture) ?? "").Replace("\r", "").Replace('\n', ' ');
			return text.Length > 40 ? text.Substring(0, 40) + "…" : text;
		}

		static void Attributes(Obj obj, string prefix, StringBuilder o)
		{
			foreach (KeyValuePair<string, Attributes> ns in obj.Ns)
				foreach (KeyValuePair<string, string> attribute in ns.Value.D)
					o.AppendLine(prefix + ns.Key + ":" + attribute.Key + " = " + Short(attribute.Value));
		}

		void Print(StringBuilder o)
		{
			List<Topic> all = Doc.Central.All();
			foreach (Topic topic in all)
			{
				int depth = 0;
				for (Topic parent = topic.Parent; parent != null; parent = parent.Parent)
					depth++;
				string indent = new string(' ', 2 * depth);
				o.Append(indent + (all.IndexOf(topic) + 1) + " " + topic.Text);
				if (topic.BusinessTypeUri != "")
					o.Append(" [type " + topic.BusinessTypeUri + "]");
				if (topic.BusinessTypeVariationUri != "")
					o.Append(" [variation " + topic.BusinessTypeVariationUri + "]");
				if (topic.Strips.Count > 0)
					o.Append(" [strips " + string.Join(", ", topic.Strips) + "]");
				o.AppendLine();
				BusinessType type = App.Types.Find(topic.BusinessTypeUri);
				bool basic = type != null && type.OnCanShowBasicOrAllProperties();
				foreach (CustomProperty property in topic.Props.L)
					o.AppendLine(indent + "    " + property.Name + " = " + Short(property.Value) + (basic && property.Basic ? " (basic)" : ""));
				Attributes(topic, indent + "    ", o);
			}
			foreach (Relationship relationship in Doc.Rels)
			{
				o.AppendLine("relationship " + (all.IndexOf(relationship.From) + 1) + " -> " + (all.IndexOf(relationship.To) + 1) + " \"" + string.Join(", ", relationship.Callouts.L.Select(t => t.Text)) + "\"");
				Attributes(relationship, "    ", o);
			}
			Attributes(Doc, "document ", o);
		}

		static IEnumerable<Control> Flatten(Controls controls) => controls.L.SelectMany(c => new[] { c }.Concat(Flatten(c.Items)));

		static void List(Controls controls, string indent, StringBuilder o)
		{
			foreach (Control control in controls.L)
			{
				if (control.IsPopup)
				{
					o.AppendLine(indent + "popup " + control.Caption);
					List(control.Items, indent + "  ", o);
				}
				else
					o.AppendLine(indent + control.Caption + " (" + control.Cmd?.RegisteredName + ")" + (control.Cmd != null && control.Cmd.IsEnabled() ? "" : " [disabled]"));
			}
		}

		// The ribbon, the primary topic's business type menu and its control strip menus
		IEnumerable<Control> Menus()
		{
			IEnumerable<Control> controls = App.Tabs.L.SelectMany(t => t.Items.L).SelectMany(g => Flatten(g.Items));
			Topic topic = App.Active?.Sel.L.FirstOrDefault();
			if (topic == null)
				return controls;
			BusinessType type = App.Types.Find(topic.BusinessTypeUri);
			if (type != null)
				controls = controls.Concat(Flatten(type.Menu));
			return controls.Concat(topic.Strips.Select(App.Strips.Find).Where(s => s != null).SelectMany(s => Flatten(s.Menu)));
		}

		void Click(string name, StringBuilder o)
		{
			Command command = Menus().Select(c => c.Cmd).Concat(App.Cmds.L).FirstOrDefault(c => c != null && (c.Caption == name || c.RegisteredName == name));
			if (command == null)
				o.AppendLine("no command " + name);
			else if (!command.IsEnabled())
				o.AppendLine("disabled");
			else
				command.RaiseClick();
		}

		// As the property editor of MindManager
		void Edit(string name, string value, StringBuilder o)
		{
			Topic topic = Primary;
			BusinessType type = App.Types.Find(topic.BusinessTypeUri);
			CustomProperty property = topic.Props.L.Find(p => p.Name == name || p.Uri == name);
			if (type != null && type.OnStartEditor(topic))
				o.AppendLine("cancelled");
			else if (property == null && type != null && !type.OnCanDefineProperties())
				o.AppendLine("cannot define properties");
			else
			{
				if (property == null)
					topic.SetCustomPropertyValue(name, value);
				else
					property.Value = CustomProperty.Typed(value, property.FormatType);
				type?.OnSubmitEditor(topic);
			}
		}

		// Puts a window of the add-in into a host window
		static WF.Control Embed(Pane pane, WF.DockStyle dock)
		{
			WF.Control control = pane.Window;
			if (control is WF.Form form)
			{
				form.TopLevel = false;
				form.FormBorderStyle = WF.FormBorderStyle.None;
			}
			control.Dock = dock;
			control.Visible = true;
			return control;
		}

		// The modal options window holding the add-in pages; OK raises their Ok events
		public static bool ShowOptions(List<OptionsPage> pages, OptionsPage selected)
		{
			using (WF.Form form = new WF.Form { Text = "Options", Width = 700, Height = 550 })
			{
				WF.TabControl tabs = new WF.TabControl { Dock = WF.DockStyle.Fill };
				foreach (OptionsPage page in pages)
				{
					WF.TabPage tab = new WF.TabPage(page.Caption);
					tab.Controls.Add(Embed(page, WF.DockStyle.Fill));
					tabs.TabPages.Add(tab);
					if (page == selected)
						tabs.SelectedTab = tab;
				}
				WF.Button ok = new WF.Button { Name = "OK", Text = "OK", DialogResult = WF.DialogResult.OK };
				WF.Button cancel = new WF.Button { Name = "Cancel", Text = "Cancel", DialogResult = WF.DialogResult.Cancel };
				WF.FlowLayoutPanel buttons = new WF.FlowLayoutPanel { Dock = WF.DockStyle.Bottom, Height = 35, FlowDirection = WF.FlowDirection.RightToLeft };
				buttons.Controls.AddRange(new WF.Control[] { cancel, ok });
				form.Controls.AddRange(new WF.Control[] { tabs, buttons });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				bool isOk = form.ShowDialog() == WF.DialogResult.OK;
				if (isOk)
					pages.ForEach(p => p.RaiseOk());
				foreach (WF.TabPage tab in tabs.TabPages)
					tab.Controls.Clear();
				return isOk;
			}
		}

		// A non-modal window holding the panes; closing it gives them back to the add-in
		static void Show(string title, IEnumerable<Pane> panes, WF.DockStyle dock)
		{
			WF.Form form = new WF.Form { Text = title, Width = 400, Height = 600 };
			foreach (Pane pane in panes)
				form.Controls.Add(Embed(pane, dock));
			form.FormClosed += (s, e) => form.Controls.Clear();
			form.Show();
		}

		static IEnumerable<WF.Control> Descendants(WF.Control control) => control.Controls.Cast<WF.Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

		// The visible top level windows, numbered from 1
		static List<WF.Form> Forms() => WF.Application.OpenForms.Cast<WF.Form>().Where(f => f.TopLevel && f.Visible).ToList();

		// Lists the windows and their controls, numbered from 1; a message box shows its message
		static void Windows(StringBuilder o)
		{
			List<WF.Form> forms = Forms();
			for (int i = 0; i < forms.Count; i++)
			{
				object message = forms[i].GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(forms[i]);
				o.AppendLine((i + 1) + " " + forms[i].Text + (message == null ? "" : ": " + message.ToString().Replace("\r", "").Replace('\n', ' ')));
				List<WF.Control> controls = Descendants(forms[i]).ToList();
				for (int k = 0; k < controls.Count; k++)
				{
					WF.Control c = controls[k];
					o.AppendLine("  " + (k + 1) + " " + (c.Name == "" ? "-" : c.Name) + " " + c.GetType().Name + " \"" + Short(c.Text) + "\"" + (c.Enabled ? "" : " [disabled]"));
				}
			}
		}

		// A control of a window by its name, its text or its number
		static WF.Control Find(string window, string name)
		{
			List<WF.Control> controls = Descendants(Forms()[int.Parse(window) - 1]).ToList();
			return controls.Find(c => c.Name == name) ?? controls.Find(c => c.Text == name) ?? (int.TryParse(name, out int k) ? controls[k - 1] : throw new InvalidOperationException("no control " + name));
		}

		static void Set(WF.Control control, string value)
		{
			if (control is WF.CheckBox check)
				check.Checked = bool.Parse(value);
			else if (control is WF.RadioButton radio)
				radio.Checked = bool.Parse(value);
			else if (control is WF.NumericUpDown number)
				number.Value = decimal.Parse(value, CultureInfo.InvariantCulture);
			else if (control is WF.ListControl list)
			{
				IList items = list is WF.ComboBox combo ? (IList)combo.Items : ((WF.ListBox)list).Items;
				int index = items.Cast<object>().ToList().FindIndex(item => list.GetItemText(item) == value);
				if (index >= 0)
					list.SelectedIndex = index;
				else if (list is WF.ComboBox)
					list.Text = value;
				else
					throw new InvalidOperationException("no item " + value);
			}
			else
				control.Text = value;
		}
	}
}
