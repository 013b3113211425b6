/*
 * Registers a business type with the application's registry only when no type with the given URI
 * exists yet. A new type gets six visual variations, four context commands and event handlers, and
 * is added to the component's shared list. CheckConnection tests the connection stored on a topic
 * and, inside a document transaction, sets the topic to the no-connection variation or back to the
 * plain one. Dispose removes the registry entry only when this instance created it, then releases
 * the held COM objects.
 */
using System;

using Elnerex;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
	abstract partial class BusinessType
	{

		/// <summary>
		/// Needs _application to be set. When GetBusinessType finds an existing type, only
		/// _connectionUri and _businessType are assigned. The definitions, variations and handlers
		/// then stay unset, and the instance is not added to Component.businessTypes.
		/// </summary>
		protected void RegisterBusinessType(string uri, string connectionUri, string imagePath)
		{
			_connectionUri = connectionUri;
			_businessType = GetBusinessType(uri);
			// _isCreated records ownership: Dispose removes the registry entry only when this is
			// true.
			_isCreated = (_businessType == null);

			if (_isCreated)
			{
				// The system directory path is prefixed to each variation's relative image path
				// below.
				string path = _application.GetPath(MmDirectory.mmDirectorySystem);

				_businessType = _application.BusinessTypeRegistry.AddBusinessType(uri, imagePath);
				_dataContainerDefinition = _businessType.DataContainerDefinition;
				_customPropertiesDefinition = _dataContainerDefinition.CustomPropertiesDefinition;

				AddVariation(DatabaseLinker.UriBusinessTypeVariationNoConnection, path + DatabaseLinker.ImagePathBusinessTypeVariationNoConnection, Properties.Resources.BusinessTypeVariationNoConnectionToolTip);
				AddVariation(DatabaseLinker.UriBusinessTypeVariationNew, path + DatabaseLinker.ImagePathBusinessTypeVariationNew, Properties.Resources.BusinessTypeVariationNewToolTip);
				AddVariation(DatabaseLinker.UriBusinessTypeVariationRead, path + DatabaseLinker.ImagePathBusinessTypeVariationRead, Properties.Resources.BusinessTypeVariationReadToolTip);
				AddVariation(DatabaseLinker.UriBusinessTypeVariationOutOfDate, path + DatabaseLinker.ImagePathBusinessTypeVariationOutOfDate, Properties.Resources.BusinessTypeVariationOutOfDateToolTip);
				AddVariation(DatabaseLinker.UriBusinessTypeVariationOrphan, path + DatabaseLinker.ImagePathBusinessTypeVariationOrphan, Properties.Resources.BusinessTypeVariationOrphanToolTip);
				AddVariation(DatabaseLinker.UriBusinessTypeVariationDeleted, path + DatabaseLinker.ImagePathBusinessTypeVariationDeleted, Properties.Resources.BusinessTypeVariationDeletedToolTip);

				// The second argument is the command's position, 0 to 3, in the topic's context
				// menu.
				AddContextCommand(DatabaseLinker.UriCommandEdit, 0);
				AddContextCommand(DatabaseLinker.UriCommandInfo, 1);
				AddContextCommand(DatabaseLinker.UriCommandDisconnect, 2);
				AddContextCommand(DatabaseLinker.UriCommandConvert, 3);

				// Must follow the assignment of both definitions above, because the handlers
				// attach to their events.
				AddEventHandlers();

				// Being listed here is what makes Component.OnDisconnection dispose this instance.
				Component.businessTypes.Add(this);
			}
		}

		protected virtual void AddEventHandlers()
		{
			_businessType.BusinessTopicAdded += new IBusinessTypeEvents_BusinessTopicAddedEventHandler(_businessType_BusinessTopicAdded);
			_dataContainerDefinition.StartEditor += new IDataContainerDefinitionEvents_StartEditorEventHandler(_dataContainerDefinition_StartEditor);
			_customPropertiesDefinition.CanDefineProperties += new ICustomPropertiesDefinitionEvents_CanDefinePropertiesEventHandler(_customPropertiesDefinition_CanDefineProperties);
		}

		// Prüft die Verbindung des Topics und zeigt sie mit der Variation NoConnection an
		public static bool CheckConnection(Topic topic, bool showWarning)
		{
			// The connection URI is read from the topic's custom attributes. An unknown connection
			// or schema type makes valid false without any database test.
			Connection connection = Connection.GetConnection(topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeConnectionUri));
			SchemaType schemaType = (connection == null) ? null : SchemaType.GetSchemaType(connection.type);
			bool valid = (schemaType != null && DataLayer.TestConnection(new DataObject(connection, schemaType, DatabaseLinker.SchemaTypeTables)));

			// The static _topic hands the topic to the transaction handlers, which run during
			// Start, so it must be set before Start.
			_topic = topic;
			Transaction transaction = Component.application.ActiveDocument.NewTransaction(DatabaseLinker.DialogTitle);

			// When the connection is valid and the topic is not showing the NoConnection
			// variation, no handler is attached and the transaction changes nothing.
			if (!valid)
				transaction.Execute += new ITransactionEvents_ExecuteEventHandler(transaction_SetBusinessTypeNoConnection_Execute);
			else if (topic.BusinessTopic.BusinessTypeVariationUri == DatabaseLinker.UriBusinessTypeVariationNoConnection)
				transaction.Execute += new ITransactionEvents_ExecuteEventHandler(transaction_SetBusinessTypeEmpty_Execute);

			transaction.Start();
			Utility.Release(transaction);

			// The warning is shown only after the transaction has already marked the topic.
			if (!valid && showWarning)
				Utility.ShowWarning(Properties.Resources.ErrorNoConnection);

			return valid;
		}

		public virtual void Dispose()
		{
			// A type that was found already registered is left in the registry.
			if (_isCreated)
				_application.BusinessTypeRegistry.RemoveBusinessType(Uri);

			foreach (BusinessTypeVariation variation in _variations)
				Utility.Release(variation);

			Utility.Release(_customPropertiesDefinition);
			Utility.Release(_dataContainerDefinition);
			Utility.Release(_businessType);
		}

	}
}
