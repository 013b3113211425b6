/*
 * Wraps a command that adds a related child topic under the selected topic. Running it creates a
 * subtopic titled with the caption and copies the parent's connection, server, database, table and
 * data attributes into it. It tags the child with this command's URI as the relation, then selects
 * the child and gives it the relation business type. The constructor stores the application, URI
 * and caption before calling Initialize, and Dispose releases the command.
 */
using System;
using Elnerex;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
    partial class CommandRelation : IDisposable
    {
        private readonly Application _application;
        private Command _command;
        private string _uri;
        private string _caption;

        // ********************
        // * Public Interface *
        // ********************

        public Command Command
        {
            get { return _command; }
        }

        public CommandRelation(string uri, string caption)
        {
            _application = Component.application;
            _uri = uri;
            _caption = caption;

            this.Initialize();
        }

        // ************
        // * Commands *
        // ************

        private void _command_UpdateState(ref bool pEnabled, ref bool pChecked)
        {
            // The command is disabled once the product has expired.
            pEnabled = !_application.GetProductExpired();
        }

        // ******************
        // * _Command_Click *
        // ******************

        private void transaction_Execute(Document pDocument)
        {
            Topic parentTopic = pDocument.Selection.PrimaryTopic;

            Topic topic = parentTopic.AddSubTopic(this._caption);

            // Each value is read from the parent's attribute set under the add-in URI, and the
            // five values give the child the same connection context as its parent.
            string connectionUri = parentTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeConnectionUri);
            string server = parentTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeServer);
            string database = parentTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeDatabase);
            string table = parentTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeTable);
            string data = parentTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData);

            topic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeConnectionUri, connectionUri);
            topic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeServer, server);
            topic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeDatabase, database);
            topic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeTable, table);
            topic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeData, data);
            // Only this attribute has no counterpart on the parent: it records which relation
            // command produced the child.
            topic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeRelationUri, _uri);

            // Clearing the selection first leaves the new topic as the only selected topic, rather
            // than adding it next to the parent.
            pDocument.Selection.RemoveAll();
            pDocument.Selection.Add(topic);

            // The relation business type is built from the parent's connection URI before the
            // topic is assigned that type; the object itself is not stored.
            new BusinessTypeRelation(DatabaseLinker.UriBusinessTypeRelation, connectionUri);
            topic.BusinessTopic.BusinessTypeUri = DatabaseLinker.UriBusinessTypeRelation;
            topic.DataContainer.Visible = false;
            topic.Title.ReadOnly = true;
            topic.CenterInView();
        }

        // **********
        // * Method *
        // **********

        public void Dispose()
        {
            // Releases the command object; the commented fields hold no other resources that need
            // releasing.
            Utility.Release(_command);
            GC.SuppressFinalize(this);
        }
    }
}
