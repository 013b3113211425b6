/*
 * Holds everything one database operation needs: the connection, the schema type, the current,
 * modified and parent tables, the search term and the paging values. The constructors chain so
 * each starts from empty tables and zero paging. The connection-based constructor then loads
 * stored credentials and builds the connection string from the schema type's template. Callers may
 * replace the tables afterwards through the properties.
 */
using System;
using System.Data;

using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
	internal class DataObject
	{
		private Connection _connection;
		private SchemaType _schemaType;
		private DataTable _current;
		private DataTable _modified;
		private DataTable _parent;

		private string _connectionString;
		private string _providerName;
		private string _searchTerm;
		private string _schemaTypeName;
		private int _limit;
		private int _start;
		
		private Relation _relation;
		
		public int maxResults;
		public string username;
		public string password;

		public Relation Relation
		{
			get
			{
				return _relation;
			}
			set
			{
				_relation = value;
			}
		}
		
		public Connection Connection
		{
			get
			{
				return(_connection);
			}
		}

		public SchemaType SchemaType
		{
			get
			{
				return(_schemaType);
			}
		}

		public String SchemaTypeName
		{
			get
			{
				return(_schemaTypeName);
			}
			set
			{
				_schemaTypeName = value;
			}
		}

		/// <summary>
		/// Reads and writes the name of whatever table CurrentTable holds now, so assigning a new
		/// CurrentTable changes what this name refers to.
		/// </summary>
		public string TableName
		{
			get
			{
				return(_current.TableName);
			}
			set
			{
				_current.TableName = value;
			}
		}
		
		public DataTable CurrentTable
		{
			get
			{
				return(_current);
			}
			set
			{
				_current = value;
			}
		}
		
		public DataTable ParentTable
		{
			get
			{
				return(_parent);
			}
			set
			{
				_parent = value;
			}
		}
		
		public DataTable ModifiedTable
		{
			get
			{
				return (_modified);
			}
			set
			{
				_modified = value;
			}
		}
		
		public string ProviderName
		{
			get
			{
				return(_providerName);
			}
		}

		public string ConnectionString
		{
			get
			{
				return(_connectionString);
			}
		}

		public string SearchTerm
		{
			get
			{
				return(_searchTerm);
			}
			set
			{
				// A non-empty term is wrapped for LIKE matching, so "abc" becomes "%abc%"; an
				// empty term stays empty, and a value set twice is wrapped twice.
				if (value != "") {
					_searchTerm = "%" + value + "%";
				} else {
					_searchTerm = value;
				}
			}
		}
		
		public int Limit
		{
			get
			{
				return(_limit);
			}
			set
			{
				_limit = value;
			}
		}

		public int Start
		{
			get
			{
				return(_start);
			}
			set
			{
				_start = value;
			}
		}
		
		/// <summary>
		/// Empty tables rather than null let callers test Rows.Count directly.
		/// </summary>
		public DataObject()
		{
			_current = new DataTable();
			_modified = new DataTable();
			_parent = new DataTable();
			_searchTerm = "";
			_start = 0;
			_limit = 0;
		}

		public DataObject(Connection connection, SchemaType schemaType) : this()
		{
			_connection = connection;
			_schemaType = schemaType;

			// With an empty uri nothing is loaded and username and password keep their null
			// defaults.
			if (connection.uri != string.Empty) {
				username = Elnerex.Utility.LoadFromReg(connection.uri.Replace(DatabaseLinker.UriConnection + ".", ""), "Username");
				password = Elnerex.Utility.LoadFromReg(connection.uri.Replace(DatabaseLinker.UriConnection + ".", ""), "Password");
			}
			
			_connectionString = _schemaType.connectionString; // get default connection string
			// A placeholder is kept when its value is empty; for example "Data Source=[Server]"
			// with server "db1" becomes "Data Source=db1".
			_connectionString = (_connection.server != "") ? _connectionString.Replace("[Server]", _connection.server) : _connectionString; // replace server if specified
			_connectionString = (_connection.database != "") ? _connectionString.Replace("[Database]", _connection.database) : _connectionString; // replace database if specified
			
			_providerName = _schemaType.providerName; // get default provider
		}

		public DataObject(Connection connection, SchemaType schemaType, string schemaTypeName) : this(connection, schemaType)
		{
			SchemaTypeName = schemaTypeName;
		}
		
		public DataObject(Connection connection, SchemaType schemaType, DataTable currentData) : this(connection, schemaType)
		{
			// Replaces the empty table from the default constructor with the caller's table.
			_current = currentData;
		}		
	}
}
