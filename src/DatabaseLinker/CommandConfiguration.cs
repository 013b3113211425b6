/*
 * Wraps one add-in command that opens the connection configuration map for a stored URI. The
 * constructor captures the application, URI and caption before calling Initialize, and Dispose
 * releases the command.
 */
using System;
using Elnerex;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
    partial class CommandConfiguration : IDisposable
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

        public CommandConfiguration(string uri, string caption)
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
            // The command is enabled only while the registry setting that allows editing
            // connections is on.
            pEnabled = Utility.GetKey(DatabaseLinker.RegistryAllowEditConnections);
        }

        private void _command_Click()
        {
            // The instance is not kept, so its effect comes entirely from the constructor, which
            // receives this command's URI.
            new ConfigurationMap(_uri);
        }

        // **********
        // * Method *
        // **********

        public void Dispose()
        {
            Utility.Release(_command);
            GC.SuppressFinalize(this);
        }
    }
}
