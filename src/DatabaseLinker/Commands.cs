/*
 * Hosts the add-in's topic commands: edit business types, show connection info, disconnect a topic
 * to an offline type, and convert custom properties into subtopics. Each state handler enables its
 * command only while the product has not expired. GetCommand finds a registered command of this
 * add-in by name. The constructor caches the application's command collection before calling
 * Initialize.
 */
using System;
using Elnerex;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
    partial class Commands : IDisposable
    {
        private readonly Application _application;
        private Elnerex.MindManager.Interop.Commands _commands;
        private Command _edit;
        private Command _info;
        private Command _disconnect;
        private Command _convert;
        private bool disposed;

        // ***********************
        // * Public Initializers *
        // ***********************

        public Commands(Application application)
        {
            _application = application;
            _commands = _application.Commands;

            this.Initialize();
        }

        /// <summary>
        /// Returns the first command whose add-in name and registered name both match, or null if
        /// none does. Non-matching entries are released as the loop passes them, but the match is
        /// returned unreleased, so the caller owns it.
        /// </summary>
        public static Command GetCommand(string name)
        {
            Command command = null;

            foreach (Command temp in Component.application.Commands)
            {
                if (temp.RegisteredAddInName == DatabaseLinker.AddInName && temp.RegisteredName == name)
                {
                    command = temp;
                    break;
                };
                Utility.Release(temp);
            };

            return command;
        }

        // ************
        // * Commands *
        // ************

        // ************
        // * _Edit_Os *
        // ************

        private void _edit_UpdateState(ref bool pEnabled, ref bool pChecked)
        {
            pEnabled = !_application.GetProductExpired();
        }

        private void _edit_Click()
        {
            DialogBusinessTypes dialogBusinessTypes = new DialogBusinessTypes();

            // The dialog is shown only when it reports itself as enabled after construction.
            if (dialogBusinessTypes.IsEnabled == true)
            {
                dialogBusinessTypes.ShowDialog();
            };
        }

        // ************
        // * _Info_Os *
        // ************

        private void _info_UpdateState(ref bool pEnabled, ref bool pChecked)
        {
            pEnabled = !_application.GetProductExpired();
        }

        private void _info_Click()
        {
            Topic topic = _application.ActiveDocument.Selection.PrimaryTopic;
            string server = topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeServer);
            string database = topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeDatabase);
            string table = topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeTable);
            // Builds a heading, a blank line, and then one line each for server, database and
            // table. An empty attribute prints the no-information caption instead; for example,
            // server "db01" with an empty database yields the server line ending in "db01" and a
            // database line ending in the no-information text.
            string message = Properties.Resources.CaptionTopicInformation + Environment.NewLine + Environment.NewLine;
            message += server != string.Empty ? Properties.Resources.CaptionServerAdress + ": " + server + Environment.NewLine : Properties.Resources.CaptionServerAdress + ": " + Properties.Resources.CaptionNoInformationAvailable + Environment.NewLine;
            message += database != string.Empty ? Properties.Resources.CaptionDatabaseName + ": " + database + Environment.NewLine : Properties.Resources.CaptionDatabaseName + ": " + Properties.Resources.CaptionNoInformationAvailable + Environment.NewLine;
            message += table != string.Empty ? Properties.Resources.CaptionTableName + ": " + table + Environment.NewLine : Properties.Resources.CaptionTableName + ": " + Properties.Resources.CaptionNoInformationAvailable + Environment.NewLine;

            Utility.ShowInformation(message);
        }

        // ****************
        // * _Disconnect_Os *
        // ****************

        private void _disconnect_UpdateState(ref bool pEnabled, ref bool pChecked)
        {
            pEnabled = !_application.GetProductExpired();
        }

        private void _disconnect_Click()
        {
            Topic topic = _application.ActiveDocument.Selection.PrimaryTopic;

            // The offline type is created from the topic before its strips are removed and its
            // business type is replaced.
            BusinessTypeOffline businessTypeOffline = new BusinessTypeOffline(topic);

            // The strip for the current business type is removed while that URI is still set,
            // because the lines below overwrite it.
            ControlStrips.RemoveControlStrip(topic, topic.BusinessTopic.BusinessTypeUri);
            ControlStrips.RemoveAllControlStrips(topic);

            topic.BusinessTopic.BusinessTypeUri = businessTypeOffline.Uri;
            // The offline URI is also stored as an attribute under the add-in URI, alongside the
            // business type itself.
            topic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeBusinessTypeUri, businessTypeOffline.Uri);
        }

        // **************
        // * _Convert_Os *
        // **************

        private void _convert_UpdateState(ref bool pEnabled, ref bool pChecked)
        {
            pEnabled = !_application.GetProductExpired();
        }

        /// <summary>
        /// Turns each custom property into a child topic named after the property, with one
        /// grandchild holding its value; Convert.ToString gives an empty string for a null value.
        /// The properties are read before the business type information is removed below.
        /// </summary>
        private void _transaction_Execute(Document pDocument)
        {
            Topic topic = pDocument.Selection.PrimaryTopic;

            foreach (CustomProperty item in topic.DataContainer.CustomProperties.CustomPropertyCollection)
            {
                Topic child = topic.AddSubTopic(item.CustomPropertyName);
                child.AddSubTopic(Convert.ToString(item.Value));
            }

            // The strip is removed while the business type URI is still set, before that URI is
            // cleared on the next line.
            ControlStrips.RemoveControlStrip(topic, topic.BusinessTopic.BusinessTypeUri);

            topic.BusinessTopic.BusinessTypeUri = string.Empty;
            BusinessType.RemoveAllInformation(topic);

            ControlStrips.RemoveAllControlStrips(topic);
        }

#region "IDisposable Members"

        public void Dispose()
        {
            // Delegates cleanup to Dispose(bool) with true, then suppresses finalization.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

#endregion
    }
}
