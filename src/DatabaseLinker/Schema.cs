/*
 * Describes a kind of data connection, with its uri, display name, provider name and connection
 * string, plus Options, HideData and named SchemaInfo entries, and stores it to and from XML files
 * through XmlSerializer. Reading a file calls UpdateInformation, which rebuilds the server type
 * and help text from the uri because those two fields are not saved. AddSchemaType puts a type
 * into the shared Component.schemaTypes list, rejects a uri that is already there, and can write
 * the new type to the user folder. Table holds a database name and a table name.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;

namespace DatabaseLinker
{
    [Serializable()]
    public class SchemaType : IComparable
    {
        #region Public methods

        /// <summary>
        /// Marked XmlIgnore, so this and informationText are never written to the file;
        /// UpdateInformation sets both again from uri after a load.
        /// </summary>
        [XmlIgnore]
        public ServerType serverType;

        [XmlIgnore]
        public string informationText;

        [XmlAttribute]
        public string uri;

        [XmlAttribute]
        public string name;

        [XmlAttribute]
        public string providerName;

        [XmlAttribute]
        public bool enabled;

        [XmlAttribute]
        public string connectionString;
        
        /// <summary>
        /// Public fields without attributes, so these three are written as child elements; the
        /// constructor creates each one so a new instance starts with none of them null.
        /// </summary>
        public Options Options;
        
        public HideData HideData;

        public List<SchemaInfo> SchemaInfos;

        // Indexer declaration:
        public SchemaInfo this[string schemaName]
        {
            // Linear search that returns the first entry whose name matches exactly, or null when
            // no entry has that name.
            get
            {
                foreach (SchemaInfo item in SchemaInfos)
                {
                    if (item.name == schemaName)
                    {
                        return item;
                    }
                }
                return null;
            }
        }



        /// <summary>
        /// A new type starts enabled, with an empty connection string and the generic DataSource
        /// help until UpdateInformation picks something more specific.
        /// </summary>
        public SchemaType()
        {
            Options = new Options();
            HideData = new HideData();
            SchemaInfos = new List<SchemaInfo>();
            enabled = true;
            connectionString = string.Empty;
            serverType = ServerType.DataSource;
            informationText = Properties.Resources.StringsConnectionHelpGeneric;
        }

        public override string ToString()
        {
            return name;
        }
        
        public void UpdateInformation()
        {
            // MySQL maps to Server, both Excel and both Access uris map to File, and CSV maps to
            // Folder. Any other uri, including null, falls to the generic DataSource case; for
            // example the csv uri gives Folder with the CSV help text.
            switch (uri)
            {
                case "uri:elnerex.mindmanager.databaselinker.schemas.mysql":
                    serverType = ServerType.Server;
                    informationText = Properties.Resources.StringsConnectionHelpMySql;
                    break;
                case "uri:elnerex.mindmanager.databaselinker.schemas.excel.97-2003":
                    serverType = ServerType.File;
                    informationText = Properties.Resources.StringsConnectionHelpExcel;
                    break;
                case "uri:elnerex.mindmanager.databaselinker.schemas.excel.2007":
                    serverType = ServerType.File;
                    informationText = Properties.Resources.StringsConnectionHelpExcel;
                    break;
                case "uri:elnerex.mindmanager.databaselinker.schemas.csv":
                    serverType = ServerType.Folder;
                    informationText = Properties.Resources.StringsConnectionHelpCsv;
                    break;
                case "uri:elnerex.mindmanager.databaselinker.schemas.access.2007":
                    serverType = ServerType.File;
                    informationText = Properties.Resources.StringsConnectionHelpAccess;
                    break;
                case "uri:elnerex.mindmanager.databaselinker.schemas.access.97-2003":
                    serverType = ServerType.File;
                    informationText = Properties.Resources.StringsConnectionHelpAccess;
                    break;
                default:
                    serverType = ServerType.DataSource;
                    informationText = Properties.Resources.StringsConnectionHelpGeneric;
                    break;
            }
            // If the chosen resource string is empty, the generic help text is used so the field
            // never ends up blank.
            informationText = informationText == string.Empty ? Properties.Resources.StringsConnectionHelpGeneric : informationText;
        }
        
        /// <summary>
        /// Returns true only when the type was added. A null argument or a uri already in the list
        /// gives false and changes nothing, even when the names differ.
        /// </summary>
        public static bool AddSchemaType(SchemaType schemaType, bool save)
        {
            if (schemaType != null)
            {
                bool exist = HasSchemaType(Component.schemaTypes, schemaType.uri);
                if (exist == false)
                {
                    Component.schemaTypes.Add(schemaType);
                    // The file path is the user folder, then the schema type folder, then a
                    // backslash, then the type's name plus the extension; uniqueness is checked by
                    // uri, but the file is named after name.
                    if (save)
                        SchemaType.SaveSchemaType(schemaType, Elnerex.Utility.UserDir + DatabaseLinker.FolderSchemaType + "\\" + schemaType.name + DatabaseLinker.ExtensionSchemaType);
                }
                return !exist;
            }
            return false;
        }

        /// <summary>
        /// Any failure in serializing or writing is caught and shown to the user as a warning, so
        /// callers get no exception and no result value.
        /// </summary>
        public static void SaveSchemaType(SchemaType schemaType, string fileName)
        {
            try
            {
                XmlSerializer x = new XmlSerializer(typeof(SchemaType));
                using (TextWriter writer = new StreamWriter(fileName))
                    x.Serialize(writer, schemaType);
            }
            catch
            {
                Elnerex.Utility.ShowWarning(Properties.Resources.ErrorSaveSchemaType);
            }
        }

        // Deserialize from file named fileName.
        public static SchemaType LoadSchemaTypeFile(string fileName)
        {
            // Any exception is swallowed and null is returned, so callers must check for null
            // whether the file is missing or its XML is invalid.
            SchemaType schemaType = null;
            try
            {
                XmlSerializer x = new XmlSerializer(typeof(SchemaType));

                using (TextReader reader = new StreamReader(fileName))
                {
                    schemaType = (SchemaType)x.Deserialize(reader);
                    // Must run after Deserialize, because serverType and informationText were not
                    // in the file.
                    schemaType.UpdateInformation();
                }
            }
            catch
            {
            }
            return schemaType;
        }
        
        /// <summary>
        /// The argument is compared with uri, not name, and the first match in
        /// Component.schemaTypes wins.
        /// </summary>
        public static SchemaType GetSchemaType(string schemaTypeName)
        {
            foreach (SchemaType schemaType in Component.schemaTypes)
                if (schemaType.uri == schemaTypeName)
                    return schemaType;

            return null;
        }

        public static bool HasSchemaType(List<SchemaType> schemaTypes, string schemaTypeName)
        {
            foreach (SchemaType schemaType in schemaTypes)
                if (schemaType.uri == schemaTypeName)
                    return true;

            return false;
        }

        #endregion
        
        #region IComparable Members
        /// <summary>
        /// Orders by name and then by providerName, so two types named alike sort by provider. Any
        /// argument that is not a SchemaType throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is SchemaType)
            {
                SchemaType schemaType = (SchemaType)obj;
                
                if(name.CompareTo(schemaType.name) == 0)
                    return providerName.CompareTo(schemaType.providerName);

                return name.CompareTo(schemaType.name);
            }
            throw new ArgumentException();
        }
        #endregion
    }
    
    /// <summary>
    /// The database field is written as an XML attribute and name as the element's text content.
    /// </summary>
    [Serializable()]
    public class Table
    {
        #region Public methods
        [XmlAttribute]
        public string database;
        
        [XmlText]
        public string name;

        #endregion
    }
}
