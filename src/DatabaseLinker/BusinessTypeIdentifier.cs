/*
 * Manages the business type for database rows identified by a primary key, which are the only ones
 * whose edits are written back. Construction registers the type with its image and tool tip;
 * property definitions and the relations menu are added only when the type is newly created.
 * Refresh re-selects the row through the data layer and either updates the topic and its stored
 * data or switches the topic to the offline type when the row is gone. When the editor is
 * submitted, a second table is built that holds only the changed non-key columns, the stored data
 * is updated, and the change is sent to the data layer.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Elnerex;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
	class BusinessTypeIdentifier
		: BusinessTypeTopic, IDisposable
	{
		// ********************
		// * Public Interface *
		// ********************

		public BusinessTypeIdentifier()
			: base()
		{
		}

		/// <summary>
		/// After setup, the topic's connection is checked; the result is not used here.
		/// </summary>
		public BusinessTypeIdentifier(Topic topic)
		{
			this.CreateBusinessType(topic);
			BusinessType.CheckConnection(topic, false);
		}

		public BusinessTypeIdentifier(string uri, DataTable results, Connection connection, DataColumn[] columns, bool includeConfig)
		{
			this.CreateBusinessType(uri, results, connection, columns, includeConfig);
		}

		public void CreateBusinessType(Topic topic)
		{
			this.RegisterBusinessType(topic.BusinessTopic.BusinessTypeUri, topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeConnectionUri));
			// The table name comes from the topic's stored attributes, and the relation lookups in
			// BusinessTypeTopic use it.
			_tableName = topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeTable);

			if (_isCreated == true)
			{
				this.AddAttributes(topic);
				this.AddRelations();
			};

			this.AddRelationControlStrip(topic);
		}

		public void CreateBusinessType(string uri, DataTable results, Connection connection, DataColumn[] columns, bool includeConfig)
		{
			this.RegisterBusinessType(uri, connection.uri);
			_tableName = results.TableName;

			if (_isCreated == true)
			{
				this.AddAttributes(results, columns, connection, includeConfig);
				this.AddRelations();
			};
		}

		// *********************
		// * Private Interface *
		// *********************

		private void RegisterBusinessType(string uri, string connectionUri)
		{
			// Delegates to the three-argument base registration with the identifier image from the
			// application's system directory.
			base.RegisterBusinessType(
				uri,
				connectionUri,
				_application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathBusinessTypeIdentifier
				);

			if (_isCreated == true)
			{
				_businessType.ToolTip = Properties.Resources.BusinessTypeIdentifierToolTip;
			};
		}

		// ************
		// * Refresh *
		// ************

		protected override void _businessType_Refresh(Document pDocument, Topic pTopic)
		{
			// The connection is fetched before the validity check and used only inside it.
			Connection connection = Connection.GetConnection(_connectionUri);

			// Check to see if the connection is still valid.
			if (BusinessType.CheckConnection(pTopic, true) == true)
			{
				SchemaType schemaType = SchemaType.GetSchemaType(connection.type);
				DataObject dataObject = new DataObject(connection, schemaType, Utility.GetTable(pTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData)));
				DataTable results = DataLayer.Select(dataObject);

				// A result tagged with this namespace marks an error; the topic is left unchanged.
				if (results.Namespace == "uri:elnerex.dblinker.error")
				{
					return;
				};

				// Check to see if there is still a match in the table.
				if (results.Rows.Count == 0)
				{
					// The row no longer matches, so the topic is converted to an offline type: its
					// strip is removed, its business type uri and the stored uri attribute are
					// both pointed at the offline type, and all strips are cleared.
					ControlStrips.RemoveControlStrip(pTopic, pTopic.BusinessTopic.BusinessTypeUri);
					BusinessTypeOffline businessTypeOffline = new BusinessTypeOffline();
					businessTypeOffline.CreateBusinessType(pTopic);
					pTopic.BusinessTopic.BusinessTypeUri = businessTypeOffline.Uri;
					pTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeBusinessTypeUri, businessTypeOffline.Uri);
					ControlStrips.RemoveAllControlStrips(pTopic);
					return;
				};

				this.SetRelation(pTopic);

				this.SetAttributes(pTopic, results);
				this.AddRelationControlStrip(pTopic);

				// The fresh row overwrites the stored row and is serialized with its schema, so
				// later reads of the data attribute rebuild the table with the same columns and
				// key.
				dataObject.CurrentTable.Rows[0].ItemArray = results.Rows[0].ItemArray;
				StringWriter stringWriter = new StringWriter();
				dataObject.CurrentTable.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
				pTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeData, stringWriter.ToString());
			};
		}

		// ************
		// * Inserted *
		// ************

		protected override void _businessType_BusinessTopicAdded(Document pDocument, Topic pTopic)
		{
			this.SetRelation(pTopic);

			// The exists attribute marks that properties were already filled from stored data, so
			// only a topic's first addition copies them; relations and strips are refreshed every
			// time.
			if (pTopic.GetAttributes(DatabaseLinker.Uri).HasAttribute(DatabaseLinker.AttributeExists) == false)
			{
				pTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeExists, true.ToString());
				this.SetAttributes(pTopic, Utility.GetTable(pTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData)));
			};

			this.AddRelationControlStrip(pTopic);
		}

		// ***************
		// * Transaction *
		// ***************

		protected override void _dataContainerDefinition_SubmitEditor(Topic pTopic)
		{
			Connection connection = Connection.GetConnection(_connectionUri);
			SchemaType schemaType = SchemaType.GetSchemaType(connection.type);
			DataObject dataObject = new DataObject(connection, schemaType);
			DataTable original = Utility.GetTable(pTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData));
			// Clone copies the schema without rows. The key array is copied and the key is cleared
			// first because a DataTable column cannot be removed while it belongs to the primary
			// key.
			DataTable modified = original.Clone();
			DataColumn[] backUp = (DataColumn[])modified.PrimaryKey.Clone();
			modified.PrimaryKey = null;

			foreach (DataColumn dataColumn in backUp)
			{
				modified.Columns.Remove(dataColumn.ColumnName);
			};

			foreach (DataColumn dataColumn in original.Columns)
			{
				if (dataColumn.DataType == typeof(SByte)
				|| dataColumn.DataType == typeof(Byte[])
				|| dataColumn.DataType == typeof(Byte))
					modified.Columns.Remove(dataColumn.ColumnName);
			};

			// Columns whose edited property value still equals the stored value are removed,
			// leaving only changed columns; for example, with Name "A" and Age 3, changing Age to
			// 4 leaves only Age.
			foreach (CustomProperty customProperty in pTopic.DataContainer.CustomProperties.CustomPropertyCollection)
			{
				if (original.Rows[0][customProperty.Uri].ToString() == Convert.ToString(customProperty.Value))
					modified.Columns.Remove(customProperty.Uri);
			};

			if (modified.Columns.Count > 0)
			{
				// Any remaining key column is removed by index, and i is decremented so the column
				// that shifts into that slot is still checked.
				for (int i = 0; i < modified.Columns.Count; i++)
					if (Utility.IsPrimaryKey(modified.Columns[i].ColumnName, original) == true)
						modified.Columns.Remove(modified.Columns[i--].ColumnName);

				object[] newValues = new object[modified.Columns.Count];
				int index = 0;

				foreach (DataColumn dataColumn in modified.Columns)
				{
					newValues[index++] = pTopic.DataContainer.CustomProperties.GetCustomPropertyValue(dataColumn.ColumnName);

					// A time property holds a DateTime, so only its hours, minutes and seconds are
					// kept; for example, 14:05:30 becomes a TimeSpan of 14:05:30.
					if (dataColumn.DataType == typeof(TimeSpan))
					{
						DateTime time = Convert.ToDateTime(pTopic.DataContainer.CustomProperties.GetCustomPropertyValue(dataColumn.ColumnName));
						newValues[index - 1] = original.Rows[0][dataColumn.ColumnName] = new TimeSpan(time.Hour, time.Minute, time.Second);
					}
					else
					{
						// The original row also receives every edited value, so the data attribute
						// saved below reflects the edit.
						original.Rows[0][dataColumn.ColumnName] = pTopic.DataContainer.CustomProperties.GetCustomPropertyValue(dataColumn.ColumnName);
					};
				};

				modified.Rows.Add(newValues);

				dataObject.CurrentTable = original;
				dataObject.ModifiedTable = modified;

				StringWriter stringWriter = new StringWriter();
				original.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
				// The stored data is written to the topic before the database update runs.
				pTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeData, stringWriter.ToString());

				DataLayer.Update(dataObject);
			};
		}

		// ************
		// * Dispose  *
		// ************

		public override void Dispose()
		{
			base.Dispose();
		}
	}
}
