/*
 * Wraps one host-application business type for database-backed topics and holds the work its
 * subclasses share. Static entry points choose a subclass from markers in a topic's business type
 * uri, or from whether a result table has a primary key, and construct it. CreateBusinessTypeUri
 * derives a uri from the connection and the mapped columns with their basic flags, so tables with
 * the same mapped columns and flags get the same uri. Instance helpers define custom properties
 * from a DataTable or an existing topic, copy the first result row into a topic's title and
 * properties, and add variations and context commands. Event handlers decide whether a topic may
 * be edited and block defining new properties.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Elnerex;

namespace DatabaseLinker
{
	abstract partial class BusinessType
		: IDisposable
	{

		protected Elnerex.MindManager.Interop.Application _application;
		protected Elnerex.MindManager.Interop.BusinessType _businessType;

		protected Elnerex.MindManager.Interop.DataContainerDefinition _dataContainerDefinition;
		protected Elnerex.MindManager.Interop.CustomPropertiesDefinition _customPropertiesDefinition;

		/// <summary>
		/// Static, so every instance shares one topic; the two transaction handlers at the end act
		/// on whatever topic this holds when they execute, so it has to be set before such a
		/// transaction runs.
		/// </summary>
		protected static Elnerex.MindManager.Interop.Topic _topic;
		/// <summary>
		/// Every variation created through AddVariation is also added to this list.
		/// </summary>
		protected List<Elnerex.MindManager.Interop.BusinessTypeVariation> _variations;

		/// <summary>
		/// The subclasses shown add property definitions, relations and tool tips only while this
		/// is true.
		/// </summary>
		protected bool _isCreated;
		protected string _connectionUri;

		public string Uri
		{
			get { return _businessType.Uri; }
		}

		public string ConnectionUri
		{
			get { return _connectionUri; }
		}

		public BusinessType()
		{
			// Every instance works against the application held by Component rather than receiving
			// one.
			_application = Component.application;
			_variations = new List<Elnerex.MindManager.Interop.BusinessTypeVariation>();
		}

		private Elnerex.MindManager.Interop.BusinessType GetBusinessType(string uri)
		{
			Elnerex.MindManager.Interop.BusinessType result = null;

			foreach (Elnerex.MindManager.Interop.BusinessType businessType in Component.application.BusinessTypeRegistry)
			{
				if (businessType.Uri == uri)
				{
					result = businessType;
					break;
				}

				Utility.Release(businessType);
			}

			return result;
		}

		/// <summary>
		/// Builds the uri from three dot-separated parts: a prefix chosen by primary key, the
		/// connection uri without its connection prefix, and a hash of the mapped column names with
		/// their basic flags. A change in the mapped columns or in which of them are basic changes
		/// the hash and therefore the uri.
		/// </summary>
		public static string CreateBusinessTypeUri(Connection connection, DataTable results, DataColumn[] columns, bool excludeConfig)
		{
			string uri;
			string ending = string.Empty;
			string hash = string.Empty;

			// A table with a primary key gets the identifier prefix, and one without gets the
			// no-identifier prefix; AddBusinessType uses the same test to pick the class.
			if (results.PrimaryKey.Length > 0)
				uri = DatabaseLinker.UriBusinessTypeIdentifier;
			else
				uri = DatabaseLinker.UriBusinessTypeNoIdentifier;

			ending = string.Empty;

			foreach (DataColumn column in results.Columns)
			{
				// Primary key columns and sbyte, byte and byte[] columns are left out of the hash;
				// AddAttributes applies the same filter, so the hash covers exactly the columns
				// that become properties.
				if (!Utility.IsPrimaryKey(column.ColumnName, results) && column.DataType != typeof(sbyte) && column.DataType != typeof(byte[]) && column.DataType != typeof(byte))
				{
					ending = string.Empty;

					// Basic flags come from the connection's configuration when config is not
					// excluded and the connection lists basic columns for this table; otherwise a
					// column is basic only if it appears in the columns array.
					if (!excludeConfig && connection.ContainsBasicColumns(results.TableName))
						ending = connection.IsBasicColumn(results.TableName, column.ColumnName) ? "/Basic/" : "/";
					else
						ending = Utility.CheckColumns(columns, column.ColumnName) ? "/Basic/" : "/";

					// For example, Name marked basic and Age not gives "Name/Basic/Age/", which is
					// then hashed; the column order of the table affects the result.
					hash += column.ColumnName + ending;
				}
			}

			return uri + "." + connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty) + "." + Utility.CreateHash(hash);
		}

		public static string CreateBusinessTypeUri(Elnerex.MindManager.Interop.Topic topic, DataColumn[] columns, bool excludeConfig)
		{

			// Reads the connection uri and the serialized data table stored in the topic's linker
			// attributes, then derives the uri from them.
			Connection currentConnection = Connection.GetConnection(topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeConnectionUri));
			DataTable data = Utility.GetTable(topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData));

			return CreateBusinessTypeUri(currentConnection, data, columns, excludeConfig);

		}

		public static void AddBusinessType(Elnerex.MindManager.Interop.Topic topic)
		{

			Elnerex.MindManager.Interop.BusinessTopic businessInformation = topic.BusinessTopic;

			// The checks are independent rather than else-if, so each marker contained in the uri
			// constructs its own instance; the instance is not kept, and its constructor does the
			// setup.
			if (businessInformation.BusinessTypeUri.Contains(DatabaseLinker.UriBusinessTypeIdentifier))
				new BusinessTypeIdentifier(topic);
			if (businessInformation.BusinessTypeUri.Contains(DatabaseLinker.UriBusinessTypeNoIdentifier))
				new BusinessTypeUnkown(topic);
			if (businessInformation.BusinessTypeUri.Contains(DatabaseLinker.UriBusinessTypeOffline))
				new BusinessTypeOffline(topic);
			if (businessInformation.BusinessTypeUri.Contains(DatabaseLinker.UriBusinessTypeRelation))
				new BusinessTypeRelation(topic);

			Utility.Release(businessInformation);

		}

		/// <summary>
		/// Like the uri overload above, this reads the connection and stored table from the topic's
		/// attributes before delegating.
		/// </summary>
		public static void AddBusinessType(string uri, Elnerex.MindManager.Interop.Topic topic, DataColumn[] columns, bool includeConfig)
		{

			Connection currentConnection = Connection.GetConnection(topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeConnectionUri));
			DataTable data = Utility.GetTable(topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData));

			AddBusinessType(uri, data, currentConnection, columns, includeConfig);

		}

		public static void AddBusinessType(string uri, DataTable results, Connection connection, DataColumn[] columns, bool includeConfig)
		{
			// Tables with a primary key become identifier types and the rest become unknown types,
			// matching the prefix CreateBusinessTypeUri chooses.
			if (results.PrimaryKey.Length > 0)
				new BusinessTypeIdentifier(uri, results, connection, columns, includeConfig);
			else
				new BusinessTypeUnkown(uri, results, connection, columns, includeConfig);
		}

		public static void RemoveAllInformation(Elnerex.MindManager.Interop.Topic topic)
		{
			// Deletes every attribute in the linker namespace from the topic.
			topic.GetAttributes(DatabaseLinker.Uri).DeleteAll();
		}

		/// <summary>
		/// The base version does nothing; BusinessTypeTopic overrides it to rebuild the relation
		/// commands.
		/// </summary>
		public virtual void UpdateRelationCommands()
		{
		}

		protected void AddVariation(string uri, string imagePath, string toolTip)
		{
			// The variation is created on the host business type and also recorded in _variations.
			Elnerex.MindManager.Interop.BusinessTypeVariation variation = _businessType.Variations.AddVariation(uri, imagePath);
			variation.ToolTip = toolTip;
			_variations.Add(variation);
		}

		protected void AddContextCommand(string uri, int index)
		{
			Elnerex.MindManager.Interop.Command command = Commands.GetCommand(uri);
			_businessType.ContextMenu.AddButton(command, index);
			// The command reference is released once the button has been added to the context
			// menu.
			Utility.Release(command);
		}

		/// <summary>
		/// Reads only the first row of results, so the table must have at least one row. The stored
		/// title template is filled in first, then every custom property is set from the column
		/// named by its uri, converted according to the property's format.
		/// </summary>
		protected void SetAttributes(Elnerex.MindManager.Interop.Topic topic, DataTable results)
		{
			string title = topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeTitle);

			foreach (Elnerex.MindManager.Interop.CustomProperty customProperty in topic.DataContainer.CustomProperties.CustomPropertyCollection)
			{
				// A placeholder is the property name in square brackets; for example, a title
				// "Order [Id]" and an Id value of 42 become "Order 42".
				if (title.Contains("[" + customProperty.CustomPropertyName + "]"))
					title = title.Replace("[" + customProperty.CustomPropertyName + "]", results.Rows[0][customProperty.CustomPropertyName].ToString());
			}

			topic.Text = title;

			foreach (Elnerex.MindManager.Interop.CustomProperty customProperty in topic.DataContainer.CustomProperties.CustomPropertyCollection)
			{
				// A database null becomes an empty string for any format, and the conversion
				// switch is skipped.
				if (results.Rows[0][customProperty.Uri] == DBNull.Value)
				{
					topic.DataContainer.CustomProperties.SetCustomPropertyValue(customProperty.Uri, string.Empty);
					continue;
				}
				// A value that fails to convert is skipped by the empty catch, so that property
				// keeps whatever value it had before.
				try
				{
					switch (customProperty.CustomPropertyFormat.FormatType)
					{
						case Elnerex.MindManager.Interop.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeText:
							topic.DataContainer.CustomProperties.SetCustomPropertyValue(customProperty.Uri, results.Rows[0][customProperty.Uri].ToString());
							break;
						case Elnerex.MindManager.Interop.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeInteger:
							topic.DataContainer.CustomProperties.SetCustomPropertyValue(customProperty.Uri,
								Convert.ToInt32(results.Rows[0][customProperty.Uri]));
							break;
						case Elnerex.MindManager.Interop.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeReal:
							// Real values are parsed from their string form, and time values below
							// are also parsed from a string into a DateTime.
							topic.DataContainer.CustomProperties.SetCustomPropertyValue(customProperty.Uri,
								Convert.ToDouble(results.Rows[0][customProperty.Uri].ToString()));
							break;
						case Elnerex.MindManager.Interop.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeBoolean:
							topic.DataContainer.CustomProperties.SetCustomPropertyValue(customProperty.Uri,
								Convert.ToBoolean(results.Rows[0][customProperty.Uri]));
							break;
						case Elnerex.MindManager.Interop.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeTime:
							topic.DataContainer.CustomProperties.SetCustomPropertyValue(customProperty.Uri,
								Convert.ToDateTime(results.Rows[0][customProperty.Uri].ToString()));
							break;
						case Elnerex.MindManager.Interop.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeDateAndTime:
							topic.DataContainer.CustomProperties.SetCustomPropertyValue(customProperty.Uri,
								Convert.ToDateTime(results.Rows[0][customProperty.Uri]));
							break;
						default:
							topic.DataContainer.CustomProperties.SetCustomPropertyValue(customProperty.Uri, results.Rows[0][customProperty.Uri].ToString());
							break;

					}

				}
				catch { }
			}
		}

		/// <summary>
		/// Adds a custom property definition whose format is chosen from a type name string; both
		/// the name and the basic flag are set by the caller.
		/// </summary>
		protected void AddAttribute(string uri, string name, bool basic, string type)
		{
			Elnerex.MindManager.Interop.CustomPropertyDefinition customProperty = _customPropertiesDefinition.CustomPropertyDefinitionCollection.AddCustomPropertyDefinition(uri, name);

			Elnerex.MindManager.Interop.CustomPropertyFormatDefinition format = customProperty.Format;
			customProperty.Basic = basic;

			// The type arrives either as a CLR full name such as "System.Int32", which maps to
			// Integer, or as a format enum name produced by AddAttributes(topic), which is parsed
			// back into the enum; any other name becomes Custom.
			if (type == typeof(string).ToString() || type == typeof(Guid).ToString())
				format.FormatType = Elnerex.MindManager.Interop.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeText;
			else if (type == typeof(decimal).ToString() || type == typeof(float).ToString() || type == typeof(double).ToString())
				format.FormatType = Elnerex.MindManager.Interop.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeReal;
			else if (type == typeof(long).ToString() || type == typeof(int).ToString() || type == typeof(short).ToString() ||
				type == typeof(ulong).ToString() || type == typeof(uint).ToString() || type == typeof(ushort).ToString())
				format.FormatType = Elnerex.MindManager.Interop.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeInteger;
			else if (type == typeof(bool).ToString())
				format.FormatType = Elnerex.MindManager.Interop.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeBoolean;
			else if (type == typeof(TimeSpan).ToString())
				format.FormatType = Elnerex.MindManager.Interop.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeTime;
			else if (type == typeof(DateTime).ToString())
				format.FormatType = Elnerex.MindManager.Interop.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeDateAndTime;
			else if (type.Contains("mmCustomPropertyFormat"))
				format.FormatType = (Elnerex.MindManager.Interop.MmCustomPropertyFormatType)Enum.Parse(typeof(Elnerex.MindManager.Interop.MmCustomPropertyFormatType), type);
			else
				format.FormatType = Elnerex.MindManager.Interop.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeCustom;

		}

		protected void AddAttributes(Elnerex.MindManager.Interop.Topic topic)
		{
			// Rebuilds definitions from a topic that already carries properties, using each
			// property's uri as both its uri and its name.
			foreach (Elnerex.MindManager.Interop.CustomProperty customProperty in topic.DataContainer.CustomProperties.CustomPropertyCollection)
				AddAttribute(customProperty.Uri, customProperty.Uri, customProperty.Basic, customProperty.CustomPropertyFormat.FormatType.ToString());
		}

		protected void AddAttributes(DataTable results, DataColumn[] columns, Connection connection, bool includeConfig)
		{
			// Here the flag is includeConfig, the inverse of CreateBusinessTypeUri's
			// excludeConfig; both methods must resolve basic flags from the same source for the
			// definitions to match the uri hash.
			if (connection.ContainsBasicColumns(results.TableName) && includeConfig != false)
			{
				foreach (DataColumn column in results.Columns)
				{
					// Applies the same column filter as the uri hash: primary keys and sbyte, byte
					// and byte[] columns are skipped.
					if (!Utility.IsPrimaryKey(column.ColumnName, results) && column.DataType !=typeof(sbyte) && column.DataType != typeof(byte[]) && column.DataType != typeof(byte))
						AddAttribute(column.ColumnName, column.ColumnName, connection.IsBasicColumn(results.TableName, column.ColumnName), column.DataType.ToString());
				}
			}
			else
			{
				foreach (DataColumn column in results.Columns)
				{
					if (!Utility.IsPrimaryKey(column.ColumnName, results) && column.DataType != typeof(sbyte) && column.DataType != typeof(byte[]) && column.DataType != typeof(byte))
						AddAttribute(column.ColumnName, column.ColumnName, Utility.CheckColumns(columns, column.ColumnName), column.DataType.ToString());
				}
			}
		}

		protected virtual void _businessType_BusinessTopicAdded(Elnerex.MindManager.Interop.Document pDocument, Elnerex.MindManager.Interop.Topic pTopic)
		{
		}

		private void _dataContainerDefinition_StartEditor(Elnerex.MindManager.Interop.Topic pTopic, out bool pCancel)
		{
			// Relation topics can always be edited. Otherwise, editing is cancelled when the
			// registry setting is off or the topic is a no-identifier or offline type, and in all
			// remaining cases it is allowed only if the connection check passes.
			if (pTopic.BusinessTopic.BusinessTypeUri.Contains(DatabaseLinker.UriBusinessTypeRelation))
				pCancel = false;
			else if (!Utility.GetKey( DatabaseLinker.RegistryAllowEditMbo) || pTopic.BusinessTopic.BusinessTypeUri.Contains(DatabaseLinker.UriBusinessTypeNoIdentifier) || pTopic.BusinessTopic.BusinessTypeUri.Contains(DatabaseLinker.UriBusinessTypeOffline))
				pCancel = true;
			else
				pCancel = !CheckConnection(pTopic, false);
		}

		private void _customPropertiesDefinition_CanDefineProperties(out bool pCanDefineProperties)
		{
			// Always refuses, so property definitions come only from the code above.
			pCanDefineProperties = false;
		}

		private static void transaction_SetBusinessTypeNoConnection_Execute(Elnerex.MindManager.Interop.Document pDocument)
		{
			// Both handlers write the variation onto the shared static topic and then release the
			// document passed in.
			_topic.BusinessTopic.BusinessTypeVariationUri = DatabaseLinker.UriBusinessTypeVariationNoConnection;
			Utility.Release(pDocument);
		}

		private static void transaction_SetBusinessTypeEmpty_Execute(Elnerex.MindManager.Interop.Document pDocument)
		{
			_topic.BusinessTopic.BusinessTypeVariationUri = string.Empty;
			Utility.Release(pDocument);
		}

	}
}
