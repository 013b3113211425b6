/*
 * Serves as the add-in's entry point. OnConnection stores the application, fills static lists from
 * the schema-type and connection files in the user directory, loads settings, and then builds the
 * UI objects. Those static fields are the state shared by the rest of the add-in, so OnConnection
 * must finish before any other class reads them. OnDisconnection saves settings, disposes
 * configuration maps, business types and UI objects, and releases the application last.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Elnerex;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
	// Die Verbindungsklasse des Add-ins: MindManager erzeugt sie und verbindet sie beim Start
	public class Component
	{
		/// <summary>
		/// The file is relative to Utility.UserDir. It is loaded on connect and saved on disconnect
		/// and on the options page OK.
		/// </summary>
		private const string __fileNameSettings = "Settings.xml";

		internal static Application application;
		internal static List<Connection> connections;
		internal static List<SchemaType> schemaTypes;
		internal static Settings settings;
		internal static List<ConfigurationMap> configurationMaps;
		internal static List<BusinessType> businessTypes;
		internal static Ribbon ribbon;
		internal static TaskPane taskPane;
		internal static OptionPane optionPane;
		internal static OptionsPage optionsPage;

		private ControlStrips _controlStrips;
		private Commands _commands;

		public void OnConnection(Application pApplication)
		{
			application = pApplication;
			connections = new List<Connection>();
			schemaTypes = new List<SchemaType>();
			configurationMaps = new List<ConfigurationMap>();
			businessTypes = new List<BusinessType>();

			// CreateDirectory does nothing when the folder exists, and it lets the GetFiles calls
			// below work on a first run.
			Directory.CreateDirectory(Utility.UserDir + DatabaseLinker.FolderSchemaType);
			Directory.CreateDirectory(Utility.UserDir + DatabaseLinker.FolderConnection);

			settings = Settings.LoadSettings(Utility.UserDir + __fileNameSettings);

			foreach (string fileName in Directory.GetFiles(Utility.UserDir + DatabaseLinker.FolderSchemaType, "*" + DatabaseLinker.ExtensionSchemaType))
				SchemaType.AddSchemaType(SchemaType.LoadSchemaTypeFile(fileName), false);

			foreach (string fileName in Directory.GetFiles(Utility.UserDir + DatabaseLinker.FolderConnection, "*" + DatabaseLinker.ExtensionConnection))
				Connection.AddConnection(Connection.LoadConnectionFile(fileName), false);

			// The adds above are unsorted, so both lists are sorted once after every file is
			// loaded.
			schemaTypes.Sort();
			connections.Sort();

			_controlStrips = new ControlStrips(application);
			_commands = new Commands(application);
			// The Ribbon and TaskPane constructors read Component.connections and
			// Component.settings, so they must come after the loading above.
			ribbon = new Ribbon(application);
			taskPane = new TaskPane(application);

			optionPane = new OptionPane(application);
			// The options page hosts the option pane through its window handle, passed as int.
			optionsPage = application.OptionsPages.Add((int)optionPane.Handle, DatabaseLinker.DialogTitle);
			optionsPage.Ok += new IOptionsPageEvents_OkEventHandler(_optionsPage_Ok);

			// The handler is subscribed first, then applied to documents already open, so maps
			// opened before the add-in loaded get their business types as well.
			application.DocumentOpen += new IApplicationEvents_DocumentOpenEventHandler(_application_DocumentOpen);
			foreach (Document document in application.AllDocuments)
				_application_DocumentOpen(document);
		}

		public void OnDisconnection()
		{
			Settings.SaveSettings(settings, Utility.UserDir + __fileNameSettings);

			application.DocumentOpen -= new IApplicationEvents_DocumentOpenEventHandler(_application_DocumentOpen);

			// A copy is iterated, so changes to configurationMaps during Dispose do not disturb
			// the loop.
			foreach (ConfigurationMap configurationMap in configurationMaps.ToArray())
				configurationMap.Dispose();
			foreach (BusinessType businessType in businessTypes)
				businessType.Dispose();

			optionsPage.Delete();
			Utility.Release(optionsPage);
			optionPane.Dispose();
			taskPane.Dispose();
			ribbon.Dispose();
			_commands.Dispose();
			_controlStrips.Dispose();
			// The application is released last, after every object that used it.
			Utility.Release(application);
		}

		// Business Topics einer geöffneten Map erhalten ihren Business Type
		private void _application_DocumentOpen(Document pDocument)
		{
			foreach (Topic topic in pDocument.Range(MmRange.mmRangeAllTopics, true))
			{
				// This is a substring match: any business type URI containing the add-in URI
				// counts.
				if (topic.BusinessTopic.BusinessTypeUri.Contains(DatabaseLinker.Uri))
					BusinessType.AddBusinessType(topic);
			}
		}

		// Die Einstellungen der Optionsseite gelten, wenn das Fenster Optionen mit OK geschlossen wird
		private void _optionsPage_Ok()
		{
			// Option values are copied into settings and saved at once, not only on disconnect.
			settings.CountShownRecords = optionPane.ShownRecords;
			settings.CountShownRelationObjects = optionPane.ShownRelations;
			settings.ShowTaskPaneTab = optionPane.ShowTaskPaneTab;
			Settings.SaveSettings(settings, Utility.UserDir + __fileNameSettings);
		}
	}
}
