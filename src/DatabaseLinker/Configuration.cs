/*
 * Keeps the saved database connections and schema types in two lists and writes them to or reads
 * them from an XML file with XmlSerializer. The add methods skip null items and items whose uri is
 * already in the list. Save and load catch every exception and show a warning instead of throwing,
 * so a failed load returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using DatabaseLinker.Properties;

namespace DatabaseLinker
{
    [Serializable]
    public class Configuration
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor, and both lists start empty so the
        /// add methods can append without a null check.
        /// </summary>
        public Configuration()
        {
            Connections = new List<Connection>();
            SchemaTypes = new List<SchemaType>();
        }

        /// <summary>
        /// XmlSerializer writes public fields like these as XML elements.
        /// </summary>
        public List<Connection> Connections;
        public List<SchemaType> SchemaTypes;

        public void AddSchemaType(SchemaType schemaType)
        {
            if (schemaType != null && !SchemaType.HasSchemaType(SchemaTypes, schemaType.uri))
                SchemaTypes.Add(schemaType);
        }

        public void AddConnection(Connection connection)
        {
            if (connection != null && !Connection.HasConnection(Connections, connection.uri))
                Connections.Add(connection);
        }

        public static void SaveConfiguration(Configuration configuration, string fileName)
        {
            try
            {
                var serializer = new XmlSerializer(typeof (Configuration));
                using (TextWriter w = new StreamWriter(fileName))
                    serializer.Serialize(w, configuration);
            }
            catch
            {
                Elnerex.Utility.ShowWarning(Resources.ErrorSaveConfiguration);
            }
        }

        public static Configuration LoadConfiguration(string fileName)
        {
            // Stays null if opening or deserializing the file fails, so callers must check the
            // result before using it.
            Configuration configuration = null;
            try
            {
                var deserializer = new XmlSerializer(typeof (Configuration));
                using (TextReader r = new StreamReader(fileName))
                    configuration = (Configuration) deserializer.Deserialize(r);
            }
            catch
            {
                Elnerex.Utility.ShowWarning(Resources.ErrorLoadConfiguration);
            }
            return configuration;
        }
    }
}
