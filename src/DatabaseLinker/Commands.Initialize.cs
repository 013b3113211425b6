/*
 * Registers the four context commands edit, info, disconnect and convert, each with its own state
 * and click handler. Their URIs are the ones BusinessType.RegisterBusinessType attaches to topics
 * as context commands. The static AddCommand is also used by Ribbon, CommandConfiguration and
 * CommandRelation. Dispose deletes and releases the four commands.
 */
using System;
using Elnerex;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
    partial class Commands
    {
        // ******************
        // * Initialization *
        // ******************

        private void Initialize()
        {
            _edit = AddCommand(DatabaseLinker.UriCommandEdit, Properties.Resources.CommandEditCaption);
            _edit.UpdateState += new ICommandEvents_UpdateStateEventHandler(_edit_UpdateState);
            _edit.Click += new ICommandEvents_ClickEventHandler(_edit_Click);

            _info = AddCommand(DatabaseLinker.UriCommandInfo, Properties.Resources.CommandInfoCaption);
            _info.UpdateState += new ICommandEvents_UpdateStateEventHandler(_info_UpdateState);
            _info.Click += new ICommandEvents_ClickEventHandler(_info_Click);

            _disconnect = AddCommand(DatabaseLinker.UriCommandDisconnect, Properties.Resources.CommandDisconnectCaption);
            _disconnect.UpdateState += new ICommandEvents_UpdateStateEventHandler(_disconnect_UpdateState);
            _disconnect.Click += new ICommandEvents_ClickEventHandler(_disconnect_Click);

            _convert = AddCommand(DatabaseLinker.UriCommandConvert, Properties.Resources.CommandConvertCaption);
            _convert.UpdateState += new ICommandEvents_UpdateStateEventHandler(_convert_UpdateState);
            _convert.Click += new ICommandEvents_ClickEventHandler(_convert_Click);
        }

        // Registers a command of the add-in under its uri
        internal static Command AddCommand(string uri, string caption)
        {
            // The command is registered under the add-in name and URI. The caption doubles as the
            // tooltip.
            Command command = Component.application.Commands.Add(DatabaseLinker.AddInName, uri);
            command.Caption = caption;
            command.ToolTip = caption;
            return command;
        }

        // **************
        // * _Convert_Os *
        // **************

        private void _convert_Click()
        {
            // _transaction_Execute does the conversion while Start runs, and the transaction is
            // released afterwards.
            Transaction transaction = _application.ActiveDocument.NewTransaction(Properties.Resources.CommandConvertCaption);
            transaction.Execute += new ITransactionEvents_ExecuteEventHandler(_transaction_Execute);
            transaction.Start();
            Utility.Release(transaction);
        }

        // ************
        // * Dispose  *
        // ************

        private void Dispose(bool disposing)
        {
            // The disposed flag is set even when disposing is false, so a later call with true
            // will not delete the commands.
            if (!this.disposed && disposing)
            {
                // Each command is deleted from the application before its COM reference is
                // released.
                foreach (Command command in new Command[] { _edit, _info, _disconnect, _convert })
                {
                    command.Delete();
                    Utility.Release(command);
                }
                Utility.Release(_commands);
                // Clearing the field drops the released reference.
                _commands = null;
            }
            this.disposed = true;
        }
    }
}
