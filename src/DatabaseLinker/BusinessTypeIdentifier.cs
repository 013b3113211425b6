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
		public BusinessTypeIdentifier() { }

		public BusinessTypeIdentifier(Elnerex.MindManager.Interop.Topic topic)
		{
			CreateBusinessType(topic);
		}

		public BusinessTypeIdentifier(string uri,
			DataTable results, Connection connection,
			DataColumn[] columns, bool includeConfig)
		{
			CreateBusinessType(uri, results, connection, columns, includeConfig);
		}

		private void RegisterBusinessType(string uri, string connectionUri)
		{
			RegisterBusinessType(uri, connectionUri, _application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathBusinessTypeIdentifier);

			if (_isCreated)
			{
				AddContextCommand(DatabaseLinker.UriCommandRepresentationMap, 0);
				AddContextCommand(DatabaseLinker.UriCommandLocalRepresentationSeperator, 1);
				AddContextCommand(DatabaseLinker.UriCommandSync, 2);
				AddContextCommand(DatabaseLinker.UriCommandOpenRecord, 3);
				AddContextCommand(DatabaseLinker.UriCommandEditRecord, 4);
				AddContextCommand(DatabaseLinker.UriCommandNewRecord, 5);
				AddContextCommand(DatabaseLinker.UriCommandLocalRepresentation, 6);
				AddContextCommand(DatabaseLinker.UriCommandMbo, 7);

				_control = _businessType.ContextMenu.AddPopupMenu(Properties.Resources.ControlRelationsCaption, 8);

			}
		}

		public void CreateBusinessType(Elnerex.MindManager.Interop.Topic topic)
		{

			RegisterBusinessType(topic.BusinessTopic.BusinessTypeUri, topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeConnectionUri));
			_tableName = topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeTable);

			if (_isCreated)
			{
				AddAttributes(topic);

				AddRealtions();
			}

			AddRelationControlStrip(topic);
		}

		public void CreateBusinessType(string uri, DataTable results, Connection connection, DataColumn[] columms, bool includeConfig)
		{

			RegisterBusinessType(uri, connection.uri);
			_tableName = results.TableName;
			
			if (_isCreated)
			{
				AddAttributes(results, columms, connection, includeConfig);

				AddRealtions();
			}

		}

		protected override void _businessType_Refresh(Document pDocument, Topic pTopic)
		{
		}

		protected override void _businessType_BusinessTopicAdded(Elnerex.MindManager.Interop.Document pDocument, Elnerex.MindManager.Interop.Topic pTopic)
		{
			SetRelation(pTopic);

			SetAttributes(pTopic, Utility.GetTable(pTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData)));

			if(pTopic.TopicResources.Count <= 0)
				Utility.AddHyperlink(pTopic, Utility.CreateHyperlin(pTopic, Path.GetDirectoryName((string)_application.UserInfoPath) + "\\MBO\\" + pTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeTable)), true);

			AddRelationControlStrip(pTopic);
		}

		protected override void _dataContainerDefinition_SubmitEditor(Elnerex.MindManager.Interop.Topic pTopic)
		{
		}

		public override void Dispose()
		{
			base.Dispose();
		}

	}
}
