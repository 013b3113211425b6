/*
 * Creates the relation command with an icon from the system directory. A click runs
 * transaction_Execute inside a document transaction named by the caption.
 */
using System;
using Elnerex;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
    partial class CommandRelation
    {
        // ******************
        // * Initialization *
        // ******************

        private void Initialize()
        {
            _command = Commands.AddCommand(_uri, _caption);
            _command.ImagePath = _application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathCommandRelation;
            _command.UpdateState += new ICommandEvents_UpdateStateEventHandler(_command_UpdateState);
            _command.Click += new ICommandEvents_ClickEventHandler(_command_Click);
        }

        private void _command_Click()
        {
            // Requires an active document. The handler runs during Start, and the transaction is
            // released right afterwards.
            Transaction transaction = _application.ActiveDocument.NewTransaction(_caption);
            transaction.Execute += new ITransactionEvents_ExecuteEventHandler(transaction_Execute);
            transaction.Start();
            Utility.Release(transaction);
        }
    }
}
