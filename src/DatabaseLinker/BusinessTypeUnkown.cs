/*
 * Handles result tables without a primary key as read-only topics. The type is registered with its
 * own image and tool tip, and drop, convert and the extended context menu are disabled on new
 * registration. Refresh and editor submit are empty overrides, so these topics are never
 * re-queried or written back. On addition, a topic gets its relation mark, its properties from
 * stored data and its control strip.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Elnerex;

namespace DatabaseLinker
{
	class BusinessTypeUnkown
		: BusinessTypeTopic, IDisposable
	{

		public BusinessTypeUnkown() { }

		public BusinessTypeUnkown(Elnerex.MindManager.Interop.Topic topic)
		{
			CreateBusinessType(topic);
		}

		public BusinessTypeUnkown(string uri, System.Data.DataTable results, Connection connection, System.Data.DataColumn[] columns, bool includeConfig)
		{

			CreateBusinessType(uri, results, connection, columns, includeConfig);
		
		}

		private void RegisterBusinessType(string uri, string connectionUri)
		{
			RegisterBusinessType(uri, connectionUri, _application.GetPath(Elnerex.MindManager.Interop.MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathBusinessTypeUnknown);

			if (_isCreated)
			{
				_businessType.ToolTip = Properties.Resources.BusinessTypeUnknownToolTip;
				// The bits are ORed into the existing mask, so anything already disabled stays
				// disabled.
				_businessType.DisableUiMask |= (int)(Elnerex.MindManager.Interop.MmUiMaskBits.mmDisableBusinessTypeDrop | Elnerex.MindManager.Interop.MmUiMaskBits.mmDisableBusinessTypeConvert | Elnerex.MindManager.Interop.MmUiMaskBits.mmDisableExtendedContextMenu);
			}
		}

		public void CreateBusinessType(Elnerex.MindManager.Interop.Topic topic)
		{
			RegisterBusinessType(topic.BusinessTopic.BusinessTypeUri, topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeConnectionUri));
			_tableName = topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeTable);

			// Definitions come from the topic's own properties, and relation commands are added
			// only on new registration; the control strip below is added either way.
			if (_isCreated)
			{
				AddAttributes(topic);

				AddRelations();
			}

			AddRelationControlStrip(topic);
		}

		public void CreateBusinessType(string uri, DataTable results, Connection connection, DataColumn[] columns, bool includeConfig)
		{
			
			RegisterBusinessType(uri, connection.uri);
				_tableName = results.TableName;

			if (_isCreated)
			{
				AddAttributes(results, columns, connection, includeConfig);

				AddRelations();
			}
		}

		/// <summary>
		/// Empty, so a refresh leaves the topic's values as stored.
		/// </summary>
		protected override void _businessType_Refresh(Elnerex.MindManager.Interop.Document pDocument, Elnerex.MindManager.Interop.Topic pTopic)
		{
		}

		protected override void _businessType_BusinessTopicAdded(Elnerex.MindManager.Interop.Document pDocument, Elnerex.MindManager.Interop.Topic pTopic)
		{
			SetRelation(pTopic);
			SetAttributes(pTopic, Utility.GetTable(pTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData)));
			AddRelationControlStrip(pTopic);
		}

		/// <summary>
		/// Empty, so edits are never sent to the database.
		/// </summary>
		protected override void _dataContainerDefinition_SubmitEditor(Elnerex.MindManager.Interop.Topic pTopic)
		{
		}

		public override void Dispose()
		{
			base.Dispose();
		}

	}
}
