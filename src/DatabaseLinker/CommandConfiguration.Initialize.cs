/*
 * Creates the command under _uri and _caption and hooks its state and click handlers; both fields
 * must be set before Initialize runs.
 */
using System;
using Elnerex;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
    partial class CommandConfiguration
    {
        // ******************
        // * Initialization *
        // ******************

        private void Initialize()
        {
            _command = Commands.AddCommand(_uri, _caption);
            _command.UpdateState += new ICommandEvents_UpdateStateEventHandler(_command_UpdateState);
            _command.Click += new ICommandEvents_ClickEventHandler(_command_Click);
        }
    }
}
