/*
 * Shared base for the identifier and unknown types, which both tie topics to a table and its
 * relations. It registers one control strip type per business type uri, adds a relations popup to
 * the context menu with one command per relation whose primary table is this table, and marks each
 * topic as strongly or potentially related to its parent. AddEventHandlers extends the base wiring
 * with refresh, submit and show-properties handlers, and subclasses override the virtual refresh
 * and submit methods.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Elnerex;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
	abstract class BusinessTypeTopic
		: BusinessType, IDisposable
	{

		protected ControlStripType _controlStripType;
		protected Control _control;

		protected List<CommandRelation> _commands;

		protected string _tableName;

		public BusinessTypeTopic()
		{
			_commands = new List<CommandRelation>();
		}

		/// <summary>
		/// Tears down the existing commands, popup and strip registration, then rebuilds them with
		/// AddRelations; _controlStripType is cleared so AddRelations registers it again. Every
		/// topic of this type in every open document then gets its strip removed and re-added only
		/// if the table still has relations.
		/// </summary>
		public override void UpdateRelationCommands()
		{
			foreach (CommandRelation command in _commands)
				command.Dispose();

			if (_control != null)
			{
				_control.RemoveAllItems();
				_control.Delete();
			}

			if (_commands != null)
			{
				_commands.Clear();
			}
		
			// This needs a registered strip type, so AddRelations or AddRelationControlStrip must
			// have run before this is called.
			ControlStrips.UnregisterControlStrip(_controlStripType.Uri);

			Utility.Release(_control);
			Utility.Release(_controlStripType);

			_controlStripType = null;
			_control = null;

			AddRelations();

			Connection connection = Connection.GetConnection(_connectionUri);
			if (connection != null)
			{
				// refresh relation controlstrips
				foreach (Document document in _application.AllDocuments)
				{
					foreach (Topic topic in (document as IDocument).Range(MmRange.mmRangeAllTopics, true))
					{


						if (topic.BusinessTopic.BusinessTypeUri == Uri)
						{
							ControlStrips.RemoveControlStrip(topic, Uri);

							if (connection.ContainsRelation(_tableName))
								ControlStrips.AddControlStrip(topic, Uri);
						}
					}
				}
			}
		}

		protected void AddRelationControlStrip(Topic topic)
		{
			// The strip type is registered lazily on first use and reused after that.
			if (_controlStripType == null)
				_controlStripType = ControlStrips.RegisterControlStrip(Uri);

			Connection connection = Connection.GetConnection(_connectionUri);
			if (connection != null)
			{
				// Removing before adding keeps a topic from carrying the strip twice.
				ControlStrips.RemoveControlStrip(topic, Uri);

				if (connection.ContainsRelation(_tableName))
					ControlStrips.AddControlStrip(topic, Uri);
			}
		}

		protected void AddRelations()
		{
			if (_controlStripType == null)
				_controlStripType = ControlStrips.RegisterControlStrip(Uri);

			Connection connection = Connection.GetConnection(_connectionUri);
			if (connection != null)
			{
				if (connection.ContainsRelation(_tableName))
				{
					// The popup is placed at context menu position 2.
					_control = _businessType.ContextMenu.AddPopupMenu(Properties.Resources.ControlRelationsCaption, 2);

					foreach (Relation relation in connection.Relations)
					{
						if (relation.primaryTable == _tableName)
						{
							// The command uri joins the relation command prefix, the connection
							// uri without its connection prefix, and the relation uri.
							CommandRelation command = new CommandRelation(DatabaseLinker.UriCommandRelation + "." + _connectionUri.Replace(DatabaseLinker.UriConnection + ".", string.Empty) + "." + relation.uri, relation.relationName);
							// Each button is inserted at position 0, so the buttons appear in
							// reverse order; relations A then B show as B, A.
							_control.Controls.AddButton(command.Command, 0);

							_commands.Add(command);
						}
					}

					// The whole _commands list is added to the strip's context menu as well.
					foreach (CommandRelation command in _commands)
						_controlStripType.ContextMenu.AddButton(command.Command, 0);
				}
			}

		}

		protected void SetRelation(Topic topic)
		{
			Connection connection = Connection.GetConnection(_connectionUri);

			// All strips are cleared first, so a topic without a linked parent or matching
			// relation ends up with none.
			ControlStrips.RemoveAllControlStrips(topic);

			if (connection != null && connection.ContainsRelationBothWays(topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeTable)))
			{
				SchemaType schemaType = SchemaType.GetSchemaType(connection.type);

				if (topic.ParentTopic != null && topic.ParentTopic.ContainsAttributesNamespace(DatabaseLinker.Uri))
				{
					DataObject dataObject = new DataObject(connection, schemaType);
					dataObject.CurrentTable = Utility.GetTable(topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData));
					dataObject.ParentTable = Utility.GetTable(topic.ParentTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData));
					dataObject.Relation = connection.GetRelation(dataObject.ParentTable.TableName, dataObject.CurrentTable.TableName);

					if (dataObject.Relation != null)
					{
						DataTable results = DataLayer.CheckRelation(dataObject);

						// A first cell of "0" marks the relation as potential; any other value, or
						// an empty result, marks it as strong.
						if (results.Rows.Count > 0 && results.Rows[0][0].ToString() == "0")
							topic.AddControlStripType(DatabaseLinker.UriControlStripRelationPotential);
						else
							topic.AddControlStripType(DatabaseLinker.UriControlStripRelationStrong);
					}
				}

			}
		}

		protected override void AddEventHandlers()
		{
			base.AddEventHandlers();
			_businessType.Refresh += new IBusinessTypeEvents_RefreshEventHandler(_businessType_Refresh);
			_dataContainerDefinition.SubmitEditor += new IDataContainerDefinitionEvents_SubmitEditorEventHandler(_dataContainerDefinition_SubmitEditor);
			_customPropertiesDefinition.CanShowBasicOrAllProperties += new ICustomPropertiesDefinitionEvents_CanShowBasicOrAllPropertiesEventHandler(_customPropertiesDefinition_CanShowBasicOrAllProperties);
		}

		protected virtual void _businessType_Refresh(Elnerex.MindManager.Interop.Document pDocument, Elnerex.MindManager.Interop.Topic pTopic)
		{

		}

		protected virtual void _dataContainerDefinition_SubmitEditor(Elnerex.MindManager.Interop.Topic pTopic)
		{

		}

		private void _customPropertiesDefinition_CanShowBasicOrAllProperties(out bool pCanShowBasicOrAllProperties)
		{
			pCanShowBasicOrAllProperties = true;
		}

	}
}
