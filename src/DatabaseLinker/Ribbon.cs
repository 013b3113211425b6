/*
 * Builds the add-in's ribbon tab with one group: browse, manage and add buttons, plus a popup menu
 * with one CommandConfiguration per connection. UpdateConnections rebuilds that menu from
 * Component.connections; the constructor calls it, and so does DialogConnections after adding a
 * connection. Dispose deletes the configuration commands, the tab and the three commands.
 */
using System;
using System.Collections.Generic;

using Elnerex;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
	// Die Registerkarte des Add-ins im Menüband
	internal class Ribbon
		: IDisposable
	{
		private readonly Application _application;
		private RibbonTab _tab;
		private Command _browse;
		private Command _manage;
		private Command _add;
		private Control _configure;
		/// <summary>
		/// These are kept so they can be deleted when the menu is rebuilt and on Dispose.
		/// </summary>
		private List<CommandConfiguration> _configurations;

		public Ribbon(Application application)
		{
			_application = application;
			_configurations = new List<CommandConfiguration>();

			_browse = Commands.AddCommand(DatabaseLinker.UriCommandBrowseDatabases, Properties.Resources.CommandBrowseDatabasesCaption);
			_browse.ImagePath = _application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathCommandBrowseDatabases;
			_browse.UpdateState += new ICommandEvents_UpdateStateEventHandler(_browse_UpdateState);
			_browse.Click += new ICommandEvents_ClickEventHandler(_browse_Click);

			_manage = Commands.AddCommand(DatabaseLinker.UriCommandManageConnections, Properties.Resources.CommandManageConnectionsCaption);
			_manage.Click += new ICommandEvents_ClickEventHandler(_manage_Click);

			_add = Commands.AddCommand(DatabaseLinker.UriCommandAddConnection, Properties.Resources.CommandAddConnectionCaption);
			_add.UpdateState += new ICommandEvents_UpdateStateEventHandler(_add_UpdateState);
			_add.Click += new ICommandEvents_ClickEventHandler(_add_Click);

			// The tab and group go at position 0 and are identified by the add-in URI.
			_tab = _application.Ribbon.Tabs.Add(0, DatabaseLinker.DialogTitle, DatabaseLinker.Uri);
			RibbonGroup group = _tab.Groups.Add(0, Properties.Resources.RibbonGroupCaption, DatabaseLinker.Uri);
			group.GroupControls.AddButton(_browse, 0);
			group.GroupControls.AddButton(_manage, 1);
			group.GroupControls.AddButton(_add, 2);
			_configure = group.GroupControls.AddPopupMenu(Properties.Resources.ControlConfigureConnectionCaption, 3);
			// Only the popup menu control is kept; the group reference is released once filled.
			Utility.Release(group);

			this.UpdateConnections();
		}

		// Je Verbindung ein Befehl, der ihre Konfigurations-Map öffnet
		public void UpdateConnections()
		{
			// Old commands are deleted and the menu emptied first, so repeated calls leave no
			// duplicates.
			this.RemoveConfigurations();
			_configure.RemoveAllItems();

			foreach (Connection connection in Component.connections)
			{
				// Example: connection URI UriConnection + ".abc" gives command URI
				// UriCommandConfiguration + ".abc", captioned with the connection name.
				CommandConfiguration command = new CommandConfiguration(DatabaseLinker.UriCommandConfiguration + "." + connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty), connection.name);
				// The position is the running count, so items take 0, 1, 2… in the sorted
				// connection order.
				_configure.Controls.AddButton(command.Command, _configurations.Count);
				_configurations.Add(command);
			}
		}

		private void RemoveConfigurations()
		{
			foreach (CommandConfiguration command in _configurations)
			{
				command.Command.Delete();
				command.Dispose();
			}
			_configurations.Clear();
		}

		private void _browse_UpdateState(ref bool pEnabled, ref bool pChecked)
		{
			pEnabled = true;
			// The checked state mirrors the task pane's visibility.
			pChecked = Component.taskPane.PaneVisible;
		}

		private void _browse_Click()
		{
			Component.taskPane.TogglePane();
		}

		private void _manage_Click()
		{
			Component.optionsPage.Show();
		}

		private void _add_UpdateState(ref bool pEnabled, ref bool pChecked)
		{
			// Adding is enabled only with the registry permission and only while the product has
			// not expired.
			pEnabled = Utility.GetKey(DatabaseLinker.RegistryAllowEditConnections) && !_application.GetProductExpired();
		}

		private void _add_Click()
		{
			// On OK the dialog itself adds the connection and refreshes this menu.
			new DialogConnections().ShowDialog();
		}

		public void Dispose()
		{
			this.RemoveConfigurations();
			Utility.Release(_configure);
			// Configuration commands are removed before the tab that hosts their menu.
			_tab.Delete();
			Utility.Release(_tab);

			foreach (Command command in new Command[] { _browse, _manage, _add })
			{
				command.Delete();
				Utility.Release(command);
			}
		}
	}
}
