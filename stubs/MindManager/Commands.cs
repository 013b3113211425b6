// Stand-in for MindManager: commands, menus, control strips, ribbon and add-in panes
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using I = Elnerex.MindManager.Interop;
using WF = System.Windows.Forms;

namespace MindManager
{
	public class Commands : Items<Command>, I.Commands
	{
		public I.Command Add(string pAddInName, string pName) => Add(new Command(this, pAddInName, pName));
	}

	public class Command : I.Command
	{
		readonly Commands _owner;

		public Command(Commands owner, string addInName, string name)
		{
			_owner = owner;
			RegisteredAddInName = addInName;
			RegisteredName = name;
		}

		public string RegisteredAddInName { get; }
		public string RegisteredName { get; }
		public string Caption { get; set; } = "";
		public string ToolTip { get; set; } = "";
		public string ImagePath { get; set; } = "";

		public event I.ICommandEvents_UpdateStateEventHandler UpdateState;
		public event I.ICommandEvents_ClickEventHandler Click;

		public void Delete() => _owner.L.Remove(this);

		// Asks the add-in whether the command is enabled, as before showing or running it
		public bool IsEnabled()
		{
			bool enabled = true, isChecked = false;
			UpdateState?.Invoke(ref enabled, ref isChecked);
			return enabled;
		}

		public void RaiseClick() => Click?.Invoke();
	}

	public class Controls : Items<Control>, I.Controls
	{
		public I.Control AddButton(I.Command pCommand, int pIndex) => Insert(new Control(this, (Command)pCommand, null), pIndex);
		public I.Control AddPopupMenu(string pCaption, int pIndex) => Insert(new Control(this, null, pCaption), pIndex);
	}

	// A button (with a command) or a popup menu (with items)
	public class Control : I.Control
	{
		readonly Controls _owner;
		readonly string _caption;
		public readonly Command Cmd;
		public readonly Controls Items = new Controls();

		public Control(Controls owner, Command command, string caption)
		{
			_owner = owner;
			Cmd = command;
			_caption = caption;
		}

		public bool IsPopup => _caption != null;
		public string Caption => IsPopup ? _caption : Cmd?.Caption;
		public I.Controls Controls => Items;

		public void RemoveAllItems() => Items.L.Clear();
		public void Delete() => _owner.L.Remove(this);
	}

	public class ControlStripTypeRegistry : Items<ControlStripType>, I.ControlStripTypeRegistry
	{
		public ControlStripType Find(string uri) => L.Find(t => t.Uri == uri);

		public I.ControlStripType RegisterControlStripType(string pUri, string pImagePath, bool pShowCommandBar) => Find(pUri) ?? Add(new ControlStripType { Uri = pUri });

		public void UnRegisterControlStripType(string pUri) => L.RemoveAll(t => t.Uri == pUri);
	}

	public class ControlStripType : I.ControlStripType
	{
		public readonly Controls Menu = new Controls();

		public string Uri { get; set; }
		public string FriendlyName { get; set; } = "";
		public bool ShowContextMenuOnClick { get; set; }
		public I.Controls ContextMenu => Menu;
	}

	// The ribbon is its list of tabs
	public class Ribbon : Items<RibbonTab>, I.Ribbon, I.RibbonTabs
	{
		public I.RibbonTabs Tabs => this;
		public I.RibbonTab Add(int pIndex, string pCaption, string pUri) => Insert(new RibbonTab(this, pCaption), pIndex);
	}

	public class RibbonTab : I.RibbonTab
	{
		readonly Ribbon _owner;
		public readonly RibbonGroups Items = new RibbonGroups();

		public RibbonTab(Ribbon owner, string caption)
		{
			_owner = owner;
			Caption = caption;
		}

		public string Caption { get; }
		public I.RibbonGroups Groups => Items;
		public void Delete() => _owner.L.Remove(this);
	}

	public class RibbonGroups : Items<RibbonGroup>, I.RibbonGroups
	{
		public I.RibbonGroup Add(int pIndex, string pCaption, string pUri) => Insert(new RibbonGroup { Caption = pCaption }, pIndex);
	}

	public class RibbonGroup : I.RibbonGroup
	{
		public readonly Controls Items = new Controls();

		public string Caption { get; set; }
		public I.Controls GroupControls => Items;
	}

	// A window of the add-in shown by the host: task pane, options page or document bar
	public class Pane
	{
		protected readonly IList Owner;

		public Pane(IList owner, int handle, string caption)
		{
			Owner = owner;
			Caption = caption;
			// The window behind the handle is only looked up. It is never embedded or shown,
			// whereas MindManager hosts that window inside its own pane.
			Window = WF.Control.FromHandle(new IntPtr(handle));
			owner.Add(this);
		}

		public string Caption { get; }
		public bool Visible { get; set; } = true;
		public readonly WF.Control Window;

		public void Delete() => Owner.Remove(this);
	}

	public class TaskPanes : Items<TaskPane>, I.TaskPanes
	{
		/// <summary>
		/// pImagePath is ignored and no pane is drawn. The constructor only records the pane in
		/// this list.
		/// </summary>
		public I.TaskPane Add(int hWnd, string pCaption, string pImagePath) => new TaskPane(L, hWnd, pCaption);
	}

	public class TaskPane : Pane, I.TaskPane
	{
		public TaskPane(IList owner, int handle, string caption) : base(owner, handle, caption)
		{
		}
	}

	public class OptionsPages : Items<OptionsPage>, I.OptionsPages
	{
		public I.OptionsPage Add(int hWnd, string pCaption) => new OptionsPage(L, hWnd, pCaption);
	}

	public class OptionsPage : Pane, I.OptionsPage
	{
		public OptionsPage(IList owner, int handle, string caption) : base(owner, handle, caption)
		{
		}

		public event I.IOptionsPageEvents_OkEventHandler Ok;

		// Opens the options window at this page
		public void Show() => Host.ShowOptions((List<OptionsPage>)Owner, this);

		public void RaiseOk() => Ok?.Invoke();
	}

	public class DocumentBars : Items<DocumentBar>, I.DocumentBars
	{
		public I.DocumentBar Add(int hWnd, bool pResizable) => new DocumentBar(L, hWnd);
	}

	public class DocumentBar : Pane, I.DocumentBar
	{
		public DocumentBar(IList owner, int handle) : base(owner, handle, "")
		{
			Visible = false;
		}

		public I.MmBarPlacement BarPlacement { get; set; } = I.MmBarPlacement.mmBarPlacementTop;
		public Size Size { get; set; }
		public bool IsVisible { get => Visible; set => Visible = value; }
	}
}
