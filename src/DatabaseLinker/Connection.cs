using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Elnerex.MindManager.Interop;
using DatabaseLinker.Properties;

namespace DatabaseLinker
{
	// This class is an object per database connection
	[Serializable]
	public class Connection : ICloneable, IComparable
	{
		/// <summary>
		/// The uri is the identity key: AddConnection, GetConnection and HasConnection all match on
		/// it, while the name is only a display label that may be renamed.
		/// </summary>
		[XmlAttribute]
		public string uri;
		[XmlAttribute]
		public string name;
		[XmlAttribute]
		public string type;
		[XmlAttribute]
		public bool enabled;
		[XmlElement("Server")]
		public string server;
		[XmlElement("Database")]
		public string database;
		[XmlArrayItem("Table")]
		public List<string> Tables;

		// List o fal the relations in the database
		public List<Relation> Relations;

		// List of all the columns in the databases contained by this connection file
		public List<Column> Columns;
		public List<TopicTitle> TopicTitles;

		// Default Constructor
		public Connection()
		{
			// Initialize lists
			Tables = new List<string>();
			// Deserialization runs this constructor first, so a file lacking an attribute keeps
			// these defaults, such as enabled being true.
			Relations = new List<Relation>();
			Columns = new List<Column>();
			TopicTitles = new List<TopicTitle>();

			// Set default enabled value to true
			enabled = true;

			// Set to string to empty
			uri = string.Empty;
			name = string.Empty;
			type = string.Empty;
			database = string.Empty;
			server = string.Empty;
		}

		#region Connection Methods

		/// <summary>
		/// True when at least one column of the table is flagged basic. An unknown table gives
		/// false.
		/// </summary>
		public bool ContainsBasicColumns(string tableName)
		{
			foreach (Column column in Columns)
			{
				if (column.tableName == tableName && column.basic)
				{
					return true;
				}
			}

			return false;
		}


		// Determines if a topic title exists within the list
		public bool ContainsHeaderColumns(string tableName)
		{
			foreach (TopicTitle topicTitle in TopicTitles)
			{
				if (topicTitle.tableName == tableName)
				{
					return true;
				}
			}

			return false;
		}


		// Determines if a table exists within the list
		public bool ContainsTable(string tableName)
		{
			foreach (string table in Tables)
			{
				if (table == tableName)
				{
					return true;
				}
			}

			return false;
		}


		// Determines if a relation exists within the list
		public bool ContainsRelation(string tableName)
		{
			foreach (Relation relation in Relations)
			{
				if (relation.primaryTable == tableName)
				{
					return true;
				}
			}

			return false;
		}


		// Determines if a relation exists within the list
		public bool ContainsRelationBothWays(string tableName)
		{
			foreach (Relation relation in Relations)
			{
				if (relation.primaryTable == tableName || relation.foreignTable == tableName)
				{
					return true;
				}
			}

			return false;
		}


		// Determines if a relation exists within the list
		public bool ContainsRelation(Relation relation)
		{
			foreach (Relation e in Relations)
			{
				// Equal means all five fields match. The relation's uri is not compared.
				if (e.foreignKey == relation.foreignKey && e.primaryKey == relation.primaryKey &&  e.foreignTable == relation.foreignTable && e.primaryTable == relation.primaryTable && e.relationName == relation.relationName)
				{
					return true;
				}
			}

			return false;
		}


		// Determines if a column is a basic column
		public bool IsBasicColumn(string tableName, string columnName)
		{
			foreach (Column column in Columns)
			{
				if (column.columnName == columnName && column.tableName == tableName && column.basic)
				{
					return true;
				}
			}

			return false;
		}


		// Get the topic title from the internal list
		public string GetTopicTitle(string tableName)
		{
			foreach(TopicTitle topicTitle in TopicTitles)
			{
				if (topicTitle.tableName == tableName)
				{
					return topicTitle.value;
				}
			}

			return null;
		}


		// Return a specified relation from the current connection file
		public Relation GetRelation(string uri)
		{
			foreach (Relation relation in Relations)
			{
				if (relation.uri == uri)
				{
					return relation;
				}
			}

			return null;
		}

		/// <summary>
		/// Direction matters: the tables are not swapped, so (A, B) does not find a relation stored
		/// as (B, A). The first match wins.
		/// </summary>
		public Relation GetRelation(string primaryTable, string foreignTable)
		{
			foreach (Relation relation in Relations)
			{
				if (relation.primaryTable == primaryTable && relation.foreignTable == foreignTable)
				{
					return relation;
				}
			}

			return null;
		}


		// Return the string representation of this connection
		public override string ToString()
		{
			return name;
		}


		// Add a database connection to the component
		public static bool AddConnection(Connection connection, bool save)
		{
			bool hasconnection = false;
			if (connection != null)
			{
				hasconnection = HasConnection(Component.connections, connection.uri);
				bool hastype = SchemaType.HasSchemaType(Component.schemaTypes, connection.type);
				// The rename happens before the duplicate check, so the caller's object gets a new
				// name even when it is then rejected.
				if (CheckConnectionName(connection.name))
				{
					connection.name = GetConnectionName(connection.name);
				}
				// Check duplicate or null
				if (!hasconnection)
				{
					if (hastype)
					{
						Component.connections.Add(connection);
						if (save)
						{
							// The file name is the uri with the UriConnection prefix and its dot
							// removed. For example, a uri of UriConnection + ".sales" is saved as
							// "sales" plus ExtensionConnection in the user's connection folder.
							SaveConnection(connection, Elnerex.Utility.UserDir + DatabaseLinker.FolderConnection + "\\" + connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty) + DatabaseLinker.ExtensionConnection);
						}
					}
				}
				return (!hasconnection && hastype);
			}

			return false;
		}


		// Save this connection to a persistent component so it can be retreived later
		public static void SaveConnection(Connection connection, string fileName)
		{
			// Any failure only shows a warning, and the caller cannot tell that nothing was
			// written.
			try
			{
				XmlSerializer x = new XmlSerializer(typeof(Connection));
				using (TextWriter w = new StreamWriter(fileName))
					x.Serialize(w, connection);
			}
			catch
			{
				Elnerex.Utility.ShowWarning(Resources.ErrorSaveConnection);
			}
		}


		// Load a connection from a specified file
		public static Connection LoadConnectionFile(string fileName)
		{
			// Returns null on any failure, such as a missing file or malformed XML. Callers must
			// check for null.
			Connection connection = null;
			try
			{
				XmlSerializer x = new XmlSerializer(typeof(Connection));
				using (TextReader r = new StreamReader(fileName))
					connection = (Connection)x.Deserialize(r);
			}
			catch
			{
				// Do nothing
			}
			return connection;
		}


		// Get the connection connected to this topic
		public static Connection GetConnection(string connectionName)
		{
			// Despite the parameter name, this matches on the uri, not the display name.
			foreach (Connection connection in Component.connections)
			{
				if (connection.uri == connectionName)
				{
					return connection;
				}
			}

			return null;
		}


		// Check if the connection exists within the list of connections
		public static bool HasConnection(List<Connection> connections, string connectionName)
		{
			foreach (Connection connection in connections)
			{
				if (connection.uri == connectionName)
				{
					return true;
				}
			}

			return false;
		}


		// Check the possibility that the name already exists
		public static bool CheckConnectionName(string name)
		{
			foreach (Connection connection in Component.connections)
			{
				if (connection.name == name)
				{
					return true;
				}
			}
			return false;
		}


		// Get a name that does not exist in the component yet
		public static string GetConnectionName(string name)
		{
			int index = 1;
			string result = string.Empty;
			bool pass = true;
			while (pass)
			{
				result = name + " " + index;
				pass = CheckConnectionName(result);
				index++;
			}
			return result;
		}
		#endregion
		#region ICloneable Members
		public object Clone()
		{
			// Lists are rebuilt so the copy can be edited without changing this connection. Table
			// names are strings and can be shared.
			Connection newConnection = new Connection();

			newConnection.uri = uri;
			newConnection.name = name;
			newConnection.type = type;
			newConnection.enabled = enabled;
			newConnection.server = server;
			newConnection.database = database;

			foreach (Relation relation in Relations)
			{
				newConnection.Relations.Add((Relation)relation.Clone());
			}

			foreach (Column column in Columns)
			{
				newConnection.Columns.Add((Column)column.Clone());
			}

			foreach (TopicTitle tt in TopicTitles)
			{
				newConnection.TopicTitles.Add((TopicTitle)tt.Clone());
			}

			foreach (string table in Tables)
			{
				newConnection.Tables.Add(table);
			}

			return newConnection;
		}

		#endregion
		#region IComparable Members
		public int CompareTo(object obj)
		{
			if (obj is Connection)
			{
				Connection otherConnection = (Connection)obj;
				// Sorting is by display name, using the culture-sensitive string comparison.
				return ToString().CompareTo(otherConnection.ToString());
			}
			// Anything that is not a Connection, including null, is rejected.
			throw new ArgumentException();
		}
		#endregion
	}
}
