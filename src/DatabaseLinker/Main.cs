/*
 * Defines a four-member server kind and a mutable value struct holding string connection, schema,
 * table, title and data-set details.
 */
using Elnerex.MindManager.Interop;
using System.Windows.Forms;
using System.Data.Odbc;
using DatabaseLinker;

namespace DatabaseLinker
{
    public enum ServerType
    {
        /// <summary>
        /// Being zero, Server is the value of any unassigned ServerType field or
        /// default(ServerType).
        /// </summary>
        Server = 0,
        File,
        Folder,
        DataSource
    }

    public struct TopicInformation
    {
        public string businessTypeUri;
        public string connectionUri;
        public string schemaTypeUri;
        public string server;
        public string database;
        public string table;
        public string title;
        public string xmlDataSet;
    }
}
