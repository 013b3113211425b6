using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;

using Elnerex.MindManager.Interop;

using DatabaseLinker.Properties;

namespace DatabaseLinker
{
    static class DataLayer
    {
	private static int count;
	
	/// <summary>
	/// Gets a System.Data.DbType from a System.Type.
	/// </summary>
	/// <param name="currentType"></param>
	/// <returns>A System.Data.DbType.</returns>
	private static DbType GetDbType(Type currentType)
	{
		// A type not listed here makes the lookup return null, and the cast below then throws.
		// TimeSpan is sent as DateTime and Char as a fixed-length string.
		Hashtable types = new Hashtable();
		
		types.Add(typeof(System.Int16), System.Data.DbType.Int16);
		types.Add(typeof(System.Int32), System.Data.DbType.Int32);
		types.Add(typeof(System.Int64), System.Data.DbType.Int64);
		types.Add(typeof(System.UInt16), System.Data.DbType.UInt16);
		types.Add(typeof(System.UInt32), System.Data.DbType.UInt32);
		types.Add(typeof(System.UInt64), System.Data.DbType.UInt64);
		types.Add(typeof(System.Decimal), System.Data.DbType.Decimal);
		types.Add(typeof(System.Double), System.Data.DbType.Double);
		types.Add(typeof(System.Single), System.Data.DbType.Single);
		types.Add(typeof(System.Boolean), System.Data.DbType.Boolean);
		types.Add(typeof(System.DateTime), System.Data.DbType.DateTime);
		types.Add(typeof(System.TimeSpan), System.Data.DbType.DateTime);
		types.Add(typeof(System.String), System.Data.DbType.String);
		types.Add(typeof(System.Guid), System.Data.DbType.Guid);
		types.Add(typeof(System.Byte), System.Data.DbType.Byte);
		types.Add(typeof(System.SByte), System.Data.DbType.SByte);
		types.Add(typeof(System.Byte[]), System.Data.DbType.Binary);
		types.Add(typeof(System.Char), System.Data.DbType.StringFixedLength);

		return((System.Data.DbType)types[currentType]);
	}
	
	/// <summary>
	/// Adds parameters used for dynamically building query strings.
	/// </summary>
	/// <param name="factory">The appropriate data provider class used to create the parameters.</param>
	/// <param name="table">The DataTable from which to create the parameters.</param>
	/// <param name="start">The starting count used to index the parameters.</param>
	/// <returns></returns>
	private static DbParameter[] AddParameters(DbProviderFactory factory, DataTable table, int start)
	{
		// Uses the same column choice as BuildSql (primary key, or every column when none is set),
		// so there is one parameter per placeholder.
		DataColumn[] primaryKeys = table.PrimaryKey;
		
		// Check if any primary keys are set. If not, include all columns in the query.
		if (table.PrimaryKey.Length == 0) {
			primaryKeys = new DataColumn[table.Columns.Count];
			table.Columns.CopyTo(primaryKeys, 0);
		}
		
		// Create an array of parameters.
		DbParameter[] dbParameters = new DbParameter[primaryKeys.Length];
		
		// Initialize the parameters.
		for (int i=0; i<primaryKeys.Length; i++) {
			DbParameter dbParam = factory.CreateParameter();
			dbParam.ParameterName = "Parameter" + start;
			dbParam.Direction = ParameterDirection.Input;
			// Values come from the first row only, so callers must check that the table has rows
			// before calling this.
			dbParam.Value = table.Rows[0][primaryKeys[i].ColumnName];
			dbParam.DbType = GetDbType(primaryKeys[i].DataType);
			dbParameters[i] = dbParam;
			start++; // increment the count
		}
		// Holds start plus the parameters added here, which is where the next table's numbering
		// begins.
		count = start; // store the number of parameters
		
		return(dbParameters);
	}
	
	/// <summary>
	/// Filter the current DataTable for results.
	/// </summary>
	/// <param name="table">The initial DataTable to filter.</param>
	/// <param name="data">The DataObject to use for filtering.</param>
	/// <returns>A filtered DataTable.</returns>
	private static DataTable CreateTable(DataTable table, DataObject data)
	{
		DataTable newTable = new DataTable();
		
		// An empty search term returns a table with no columns, which makes BuildSqlLike drop the
		// WHERE clause entirely.
		if (data.SearchTerm != string.Empty) {
			newTable = table.Clone();
		
			for (int i=0; i<newTable.Columns.Count; i++) {
				if (newTable.Columns[i].DataType != typeof(System.String)) {
					// Stepping i back keeps the index on the column that moved into the removed
					// slot. Only string columns stay because only they are matched with LIKE.
					newTable.Columns.Remove(newTable.Columns[i--]);
				}
			}

			if (newTable.Columns.Count > 0) {
				object[] cols = new object[newTable.Columns.Count];
				for (int i=0; i<newTable.Columns.Count; i++) {				
					cols[i] = data.SearchTerm;
				}				
				// A single row holding the search term in every column, so each LIKE placeholder
				// gets the term. No row is added when no string column is left.
				newTable.Rows.Add(cols);
			}
		}
		
		newTable.TableName = table.TableName;

		return(newTable);
	}
	
	/// <summary>
	/// Limit the results to the requested range.
	/// </summary>
	/// <param name="table">The table of results to limit.</param>
	/// <param name="data">The DataObject to use for limiting.</param>
	/// <returns>The limited table of results.</returns>
	private static DataTable LimitResults(DataTable table, DataObject data, bool paging)
	{
		DataTable result = table.Copy();
		
		// if result limit isn't 0 and you aren't a mysql type
		if (data.Limit != 0 && !data.SchemaType.Options.limit) {
			int start = (paging) ? (data.Start-1)*data.Limit : (data.Start-1);
			int end = data.Limit;

			// remove all rows until the start position is reached
			while (start > 0 && result.Rows.Count > 0) {
				result.Rows.RemoveAt(0);
				start--;
			}

			// remove all rows after the end position is reached
			while (result.Rows.Count > end && result.Rows.Count > 0) {
				// Removing at index end repeatedly trims the table down to exactly end rows.
				result.Rows.RemoveAt(end);
			}
		}
		
		return(result);
	}
	
	private static String LimitResults(String value, DataObject data, bool paging)
	{
		String result = value;
		
		// if result limit isn't 0 and you are a mysql type
		if (data.Limit != 0 && data.SchemaType.Options.limit) {
			int start = 0, end = 0;
			if (paging) {
				start = (data.Start-1)*data.Limit; // set the start position
			} else {
				start = data.Start-1;
			}
			end = data.Limit; // set the end position
			// Start 3, Limit 10 with paging gives " LIMIT 20, 10".
			result = result + " LIMIT " + start + ", " + end;
		}
		
		return(result);
	}
	
	/// <summary>
	/// Check if enclosing characters are defined and add them if they are.
	/// </summary>
	/// <param name="value">The string to enclose.</param>
	/// <param name="data">The DataObject to use for reference.</param>
	/// <returns>An enclosed string.</returns>
	private static String Enclose(String value, DataObject data)
	{
		String encloseStart = data.SchemaType.Options.encloseStart;
		String encloseEnd = data.SchemaType.Options.encloseEnd;
		// With start "[" and end "]", Orders becomes [Orders].
		value = encloseStart + value + encloseEnd;
		
		return(value);
	}
	
	
	/// <summary>
	/// Builds the like portion of a sql statement using the DataTable provided.
	/// </summary>
	/// <param name="table">The table to build columns from and filtered by.</param>
	/// <param name="sql">The initial sql string.</param>
	/// <param name="conjunction">The conjunction of the query. i.e. AND, OR.</param>
	/// <param name="data">The DataObject to use for the query if parameters are needed.</param>
	/// <param name="start">The starting count if parameters are needed.</param>
	/// <returns>A constructed sql string.</returns>
	private static String BuildSqlLike(DataTable table, string sql, string conjunction, DataObject data, int start)
	{
		count = table.Columns.Count;
		for (int i=0; i<count; i++) {
			// Columns are not table-qualified here, unlike in BuildSql.
			sql = sql + Enclose(table.Columns[i].ColumnName, data) + " LIKE @Parameter" + start + conjunction;
			start++;
		}
		
		// With no columns, the 7 characters removed are " WHERE ", so callers must end sql with
		// exactly that text.
		sql = (count>0) ? sql.Remove(sql.Length-conjunction.Length) : sql.Remove(sql.Length-7); // removing trailing AND, OR, WHERE
		return(sql);
	}
	
	/// <summary>
	/// Build a sql string using generated parameters.
	/// </summary>
	/// <param name="table">The current working table being used to build the query.</param>
	/// <param name="sql">The original sql string to be added onto.</param>
	/// <param name="conjunction">The space seperator or where clauses i.e. " AND ", " OR ", ", ".</param>
	/// <param name="data">The current DataObject reference for build the sql string.</param>
	/// <param name="start">The starting index of the parameters.</param>
	/// <returns>The newly constructed sql string.</returns>
	private static String BuildSql(DataTable table, string sql, string conjunction, DataObject data, int start)
	{		
		DataColumn[] primaryKeys = table.PrimaryKey;
		
		// Check if any primary keys are set. If not, include all columns in the query.
		if (table.PrimaryKey.Length == 0) {
			primaryKeys = new DataColumn[table.Columns.Count];
			table.Columns.CopyTo(primaryKeys, 0);
		}
		
		// Records only this call's placeholder count, so the next call's start is correct only
		// when this one began at 0.
		count = primaryKeys.Length;
		for (int i=0; i<count; i++) {
			sql = sql + Enclose(table.TableName, data) + "." + Enclose(primaryKeys[i].ColumnName, data) + " = @Parameter" + start + conjunction;
			start++;
		}
		// With no columns, the text is returned unchanged, including any trailing " WHERE ".
		sql = (count>0) ? sql.Remove(sql.Length-conjunction.Length) : sql; // remove trailing characters
		
		return(sql);
	}
	
	
	/// <summary>
	/// Gets the relations defined in Mindmanager to see if a relation can be created in the database.
	/// </summary>
	/// <param name="data">The DataObject used for relations checking.</param>
	/// <returns>A DataTable that can be parsed for a result.</returns>
	public static DataTable CheckRelation(DataObject data)
	{
		String sql = "";
		DataTable result = new DataTable();

		// A self-referencing relation is decided in memory from the first rows of both tables, so
		// no query is sent. Both tables need a row containing both key columns.
		if (data.Relation.foreignTable == data.Relation.primaryTable) {
			result.Columns.Add(new DataColumn("EXPR", typeof(int))); // add a column for the return result
			
			string currentPrimary = data.CurrentTable.Rows[0][data.Relation.primaryKey].ToString();
			string currentForeign = data.CurrentTable.Rows[0][data.Relation.foreignKey].ToString();
			string parentPrimary = data.ParentTable.Rows[0][data.Relation.primaryKey].ToString();
			string parentForeign = data.ParentTable.Rows[0][data.Relation.foreignKey].ToString();
			
			// special check for join on same table
			if ((currentPrimary == parentForeign) || (currentForeign == parentPrimary)) {
				result.Rows.Add(new object[] {1}); // return 1 if linking is possible, otherwise return 0
			} else {
				result.Rows.Add(new object[] {0}); // return 1 if linking is possible, otherwise return 0
			}
		} else {
			sql = "SELECT COUNT(*) FROM " + Enclose(data.Relation.foreignTable, data) + " INNER JOIN " + Enclose(data.Relation.primaryTable, data) + " ON (" + Enclose(data.Relation.foreignTable, data) + "." + Enclose(data.Relation.foreignKey, data) + " = " + Enclose(data.Relation.primaryTable, data) + "." + Enclose(data.Relation.primaryKey, data) + ") WHERE ";
			// Current-table placeholders start at 0 and parent-table ones at count. Query binds
			// values in that same order.
			sql = BuildSql(data.CurrentTable, sql, " AND ", data, 0);
			sql = sql + " AND ";
			sql = BuildSql(data.ParentTable, sql, " AND ", data, count); // the count here is set in the previous BuildSql method call
			result = Query(sql, data);
		}
		
		return(result);
	}
	
	/// <summary>
	/// As much as possible, get the relations defined in Mindmanager.
	/// </summary>
	/// <param name="data">The DataObject used for relations checking.</param>
	/// <returns>A DataTable that might not be parsed correctly.</returns>
	public static DataTable GetRelation(DataObject data)
	{
		String sql = "";
		
		if (data.Relation.foreignTable == data.Relation.primaryTable) {
			sql = "SELECT * FROM " + Enclose(data.Relation.primaryTable, data) + " WHERE " + Enclose(data.Relation.foreignKey, data) + " = (SELECT " + Enclose(data.Relation.primaryKey, data) + " FROM " + Enclose(data.Relation.primaryTable, data) + " WHERE ";
			sql = BuildSql(data.CurrentTable, sql, " AND ", data, 0) + ")";
		} else {
			// Only @Parameter0 is used: CurrentTable is reduced below to its primary key column,
			// so AddParameters produces one value, the current row's key.
			sql = "SELECT * FROM " + Enclose(data.Relation.foreignTable, data) + " WHERE " + Enclose(data.Relation.foreignTable, data) + "." + Enclose(data.Relation.foreignKey, data) + " = @Parameter" + 0;
			
			// Removes the primary key column from the new table since it is being used as a filter.
			data.CurrentTable.PrimaryKey = null;
			for (int i=0; i<data.CurrentTable.Columns.Count; i++) {
				if (data.CurrentTable.Columns[i].ColumnName != data.Relation.primaryKey) {
					data.CurrentTable.Columns.Remove(data.CurrentTable.Columns[i--].ColumnName);
				}
			}
		}
		
		// Both LimitResults overloads are applied; which one acts depends on whether the provider
		// supports LIMIT.
		sql = LimitResults(sql, data, false);

		return(LimitResults(Query(sql, data), data, false));
	}
	
	/// <summary>
	/// Executes a sql query that looks for any like matches of selected.
	/// </summary>
	/// <param name="data">The DataObject to use for searching.</param>
	/// <returns>A DataTable of results.</returns>
	public static DataTable Search(DataObject data)
	{
		String sql = "SELECT * FROM " + Enclose(data.CurrentTable.TableName, data) + " WHERE ";

		// Remove columns not supplied by the database for the SearchTerm.
		DataTable cols = GetColumns(data);
		cols.TableName = data.CurrentTable.TableName;
		// CurrentTable must be replaced before GetCount and Query, since both take their LIKE
		// parameters from it.
		data.CurrentTable = CreateTable(cols, data);
		
		// Get the number of results given when no limits are applied.
		DataTable countResult = GetCount(data);
		try {
			// The total before limits, used for paging. An error table has no rows and lands in
			// the catch, giving 0.
			data.maxResults = Convert.ToInt32(countResult.Rows[0].ItemArray[0].ToString());
		} catch {
			data.maxResults = 0;
		}

		sql = BuildSqlLike(data.CurrentTable, sql, " OR ", data, 0);
		
		sql = LimitResults(sql, data, true);
		
		return(LimitResults(Query(sql, data), data, true));
	}
	
	/// <summary>
	/// Counts the like matches of the search term.
	/// </summary>
	/// <param name="data">The DataObject to use for searching.</param>
	/// <returns>A DataTable holding the count.</returns>
	public static DataTable GetCount(DataObject data)
	{
		String sql = "SELECT COUNT(*) FROM " + Enclose(data.CurrentTable.TableName, data) + " WHERE ";
		
		sql = BuildSqlLike(data.CurrentTable, sql, " OR ", data, 0);
		
		return(Query(sql, data));
	}
	
	/// <summary>
	/// Gets the columns of the current table without any rows.
	/// </summary>
	/// <param name="data">The DataObject of the current table.</param>
	/// <returns>An empty DataTable with the table's columns.</returns>
	public static DataTable GetColumns(DataObject data)
	{
		// WHERE 1 = 0 returns the column layout without fetching any rows.
		String sql = "SELECT * FROM " + Enclose(data.CurrentTable.TableName, data) + " WHERE 1 = 0";
		
		return(QuerySilently(sql, data));
	}
	
	/// <summary>
	/// Selects the current results in Mindmanager from a database.
	/// </summary>
	/// <param name="data">The DataObject currently working off of.</param>
	/// <returns>A DataTable of results.</returns>
	public static DataTable Select(DataObject data)
	{
		String sql = "SELECT * FROM " + Enclose(data.CurrentTable.TableName, data) + " WHERE ";
		
		sql = BuildSql(data.CurrentTable, sql, " AND ", data, 0);
		
		sql = LimitResults(sql, data, false);
		
		return(LimitResults(Query(sql, data), data, false));
	}
	
	/// <summary>
	/// Inserts a record into the database.
	/// </summary>
	/// <param name="data">The DataObject of the current working table.</param>
	/// <returns>The inserted DataTable.</returns>
	public static DataTable Insert(DataObject data)
	{
		string sql = "INSERT INTO " + Enclose(data.CurrentTable.TableName, data);
		
		return(Query(sql, data));
	}
	
	/// <summary>
	/// Updates records in a database.
	/// </summary>
	/// <param name="data">The working table from MindManager.</param>
	public static void Update(DataObject data)
	{
		// File-based sources are refused when the file is missing or read-only; a warning is shown
		// and nothing is executed.
		if (data.SchemaType.serverType == ServerType.File) {
			FileInfo file = new FileInfo(data.Connection.server); // get the connections file
			
			if (!file.Exists || file.IsReadOnly) { // if the file is readonly, return an error
				Elnerex.Utility.ShowWarning(Resources.ErrorUpdateReadOnly);
				return;
			}
		}
		
		string sql = "UPDATE " + Enclose(data.CurrentTable.TableName, data) + " SET "; // updateing statement
		
		// SET placeholders start at 0 from ModifiedTable, and WHERE placeholders continue from
		// count. Execute binds ModifiedTable first for the same reason.
		sql = BuildSql(data.ModifiedTable, sql, ", ", data, 0); // build the new values
		
		sql = sql + " WHERE "; // add the where clause
		
		sql = BuildSql(data.CurrentTable, sql, " AND ", data, count);
		
		Execute(sql, data); // Execute the query to change the values.
	}
	
	/// <summary>
	/// Deletes one or more records in a database.
	/// </summary>
	/// <param name="data">The working table from MindManager.</param>
	public static void Delete(DataObject data)
	{
		string sql = "DELETE FROM " + Enclose(data.CurrentTable.TableName, data) + " WHERE ";
		
		sql = BuildSql(data.CurrentTable, sql, " AND ", data, 0);
		
		Execute(sql, data); // Execute the query to delete the records.
	}
	
	/// <summary>
	/// Checks if the username or password needs to be replaced.
	/// </summary>
	/// <param name="data">The DataObject with username and password information.</param>
	/// <param name="connectionstring">The connectionstring to use for the check.</param>
	/// <returns>The connectionstring that needs to be used.</returns>
	private static string CheckUserPassword(DataObject data, string connectionstring)
	{
		if (connectionstring.Contains("[User]")) {
			// [User] and [Password] are replaced by the value held on the DataObject, or otherwise
			// by the registry entry named from the connection uri. When neither exists, the
			// placeholder stays in the string.
			string username = (data.username == null) ? Elnerex.Utility.LoadFromReg(data.Connection.uri.Replace(DatabaseLinker.UriConnection + ".", ""), "Username") : data.username;
			if (username != null) {
				connectionstring = connectionstring.Replace("[User]", username);
			}
		}
		
		if (connectionstring.Contains("[Password]")) {
			string password = (data.password == null) ? Elnerex.Utility.LoadFromReg(data.Connection.uri.Replace(DatabaseLinker.UriConnection + ".", ""), "Password") : data.password;
			if (password != null) {
				connectionstring = connectionstring.Replace("[Password]", password);
			}
		}
		
		return(connectionstring);
	}
	
	/// <summary>
	/// Tries to get the defined schemas based on the restrictions of the current schema type.
	/// </summary>
	/// <param name="data">The DataObject with connection and schema information.</param>
	/// <returns>The array of returned schemas.</returns>
	public static object[] GetSchemaWithRestrictions(DataObject data)
	{
		DataTable result = GetSchema(data);
		// Errors are signalled by a table in this namespace rather than an exception. In that case
		// null is returned.
		if (result.Namespace != "uri:elnerex.dblinker.error") {
			string filter = "";
			if (result.Rows.Count > 0) {
				// loop over the string array given
				result.DefaultView.RowFilter = filter;
				foreach (Restriction value in data.SchemaType[data.SchemaTypeName].Restrictions) {
					// A restriction on a column already in the filter is joined with OR, others
					// with AND. The first one always gets " AND ", since the filter starts empty.
					string conjunction = (filter.Contains(value.columnName)) ? " OR " : " AND ";
					
					filter = filter + conjunction + value.columnName + " = '" + value.columnValue + "'";
					
					filter = filter.Replace("[Server]", data.Connection.server);
					filter = filter.Replace("[Database]", data.Connection.database);
					filter = filter.Replace("[User]", data.username);
					filter = filter.Replace("[Table]", data.TableName);
				}
				// Drops the leading " AND " (5 characters). Example: " AND TABLE_NAME = 'Orders'"
				// becomes "TABLE_NAME = 'Orders'".
				filter = (filter.Length > 0) ? filter.Substring(5, filter.Length-5) : filter; // remove leading AND, OR, WHERE
			}

			try {
				// A filter the view rejects is ignored.
				result.DefaultView.RowFilter = filter;
			} catch {
			};
			
			// remove forbidden tables
			for (int i=0; i<result.DefaultView.Count; i++) {
				if (data.SchemaTypeName == DatabaseLinker.SchemaTypeDatabases) {
					foreach (string database in data.SchemaType.HideData.Databases) {
						if (database == result.DefaultView[i].Row[data.SchemaType[data.SchemaTypeName].columnMapping].ToString()) {
							// A deleted row leaves the default view, so i is stepped back to
							// revisit the slot.
							result.DefaultView[i--].Delete();
							break;
						}
					}
				}
				
				if (data.SchemaTypeName == DatabaseLinker.SchemaTypeTables) {
					foreach (Table table in data.SchemaType.HideData.Tables) {
						if (table.name == result.DefaultView[i].Row[data.SchemaType[data.SchemaTypeName].columnMapping].ToString() && (table.database == "" || table.database == data.Connection.database)) {
							result.DefaultView[i--].Delete();
							break;
						}
					}
					
					// remove all Excel created temp tables
					if (i >= 0 && (data.SchemaType.uri == "uri:elnerex.mindmanager.databaselinker.schemas.excel.2007" || data.SchemaType.uri == "uri:elnerex.mindmanager.databaselinker.schemas.excel.97-2003")) {
						string tableName = result.DefaultView[i].Row[data.SchemaType[data.SchemaTypeName].columnMapping].ToString();
						// Helper tables of the spreadsheet schema types are hidden. These are
						// names ending "$_" or "$'_", or the shown prefix followed by a GUID
						// written with underscores.
						if (tableName.EndsWith("$_") || tableName.EndsWith("$'_")) {
							result.DefaultView[i--].Delete();
						} else if (tableName.StartsWith("MmExcelLinker_")) {
							var guidString = tableName.Replace("MmExcelLinker_", "");
							guidString = guidString.Replace("_", "-");

							try {
								// A name that does not parse as a GUID throws and is kept.
								new Guid(guidString);
								result.DefaultView[i--].Delete();
							} catch {}
						}
					}
				}
			}
			
			// read the remaining tables
			var newTable = new object[result.DefaultView.Count];
			
			try {
				// sort the column if possible
				if (result.Columns.Contains(data.SchemaType[data.SchemaTypeName].columnMapping)) {
					result.DefaultView.Sort = data.SchemaType[data.SchemaTypeName].columnMapping;
				}

				for (int i=0; i<result.DefaultView.Count; i++) {
					newTable[i] = result.DefaultView[i].Row[data.SchemaType[data.SchemaTypeName].columnMapping].ToString();
				}
			} catch {}
			
			// output the array
			return(newTable);
		} else {
			
			return(null);
		}
	}

	/// <summary>
	/// Sets the primary key of a table from the schema type's index collection.
	/// </summary>
	/// <param name="data">The DataObject with connection and schema information.</param>
	/// <param name="table">The table whose primary key is set.</param>
	public static void SetPrimaryKey(DataObject data, DataTable table)
	{
		DataObject indexes = new DataObject(data.Connection, data.SchemaType, DatabaseLinker.SchemaTypeIndexes);
		indexes.TableName = table.TableName;
		object[] keys = GetSchemaWithRestrictions(indexes);
		
		List<DataColumn> primaryKey = new List<DataColumn>();
		// A null result (schema error) gives an empty primary key. Index entries that do not name
		// a column of the table are skipped.
		foreach (object key in keys ?? new object[0]) {
			if (table.Columns.Contains(key.ToString())) {
				primaryKey.Add(table.Columns[key.ToString()]);
			}
		}
		table.PrimaryKey = primaryKey.ToArray();
	}

	/// <summary>
	/// Queries a database for the desired schemas.
	/// </summary>
	/// <param name="data">The DataObject with connection and schema information.</param>
	/// <returns>A DataTable with the desired schemas or normal data tables if specified.</returns>
	public static DataTable GetSchema(DataObject data)
	{
		DataTable result = new DataTable();

		string[] connectionStrings = data.ConnectionString.Split(';');
		string connectionString = "";
		foreach (string value in connectionStrings) {
			// When listing databases, segments containing [Database] are dropped because no
			// database has been chosen yet.
			if (!(value.Contains("[Database]") && data.SchemaTypeName == DatabaseLinker.SchemaTypeDatabases)) {
				connectionString = connectionString + value + ";";
			}
		}
		connectionString = connectionString.Remove(connectionString.Length-1); // remove the trailing semicolon
		connectionString = CheckUserPassword(data, connectionString);

		try {
			DbProviderFactory factory = DbProviderFactories.GetFactory(data.ProviderName);
			DbConnection connection = factory.CreateConnection();
			
			try {
				connection.ConnectionString = connectionString;
				connection.Open();
				result = connection.GetSchema(data.SchemaType[data.SchemaTypeName].collectionName);
			} catch (DbException e) {
				Elnerex.Utility.ShowWarning(e.Message);
				// A DbException also shows its message. Any failure returns the error-namespace
				// table instead of throwing.
				return new DataTable("Error", "uri:elnerex.dblinker.error");
			} catch {
				return new DataTable("Error", "uri:elnerex.dblinker.error");
			} finally {
				// Runs even when Open failed.
				connection.Close();
			}
		} catch {
			return new DataTable("Error", "uri:elnerex.dblinker.error");
		}
		
		return(result);
	}

	/// <summary>
	/// Tests if the the connections properties are correct.
	/// </summary>
	/// <param name="data">The DataObject with the connection to use.</param>
	/// <returns>True if the connection is right, false if it is wrong.</returns>
	public static bool TestConnection(DataObject data)
	{
    // test folder
		if (data.SchemaType.serverType == ServerType.Folder) {
			if (data.Connection.server == string.Empty) {
				return false;
			}

			DirectoryInfo fileObject = new DirectoryInfo(data.Connection.server);
			if (!fileObject.Exists) {
				return false;
			}
		}

    // test file
		if (data.SchemaType.serverType == ServerType.File) {
			if (data.Connection.server == string.Empty) {
				return false;
			}

			FileInfo fileObject = new FileInfo(data.Connection.server);
			if (!fileObject.Exists) {
				return false;
			}
		}

		bool state = false;

		string[] connectionStrings = data.ConnectionString.Split(';');
		string connectionString = "";
		foreach (string value in connectionStrings) {
			connectionString = connectionString + value + ";";
		}
		connectionString = connectionString.Remove(connectionString.Length - 1); // remove the trailing semicolon
		
		connectionString = CheckUserPassword(data, connectionString);
		
		try {
			DbProviderFactory factory = DbProviderFactories.GetFactory(data.ProviderName);
			DbConnection connection = factory.CreateConnection();

			try {
				connection.ConnectionString = connectionString;
				connection.Open();
				connection.GetSchema(data.SchemaType[data.SchemaTypeName].collectionName);
				// Success requires both opening the connection and reading the schema collection.
				state = true;
			} catch {
				state = false;
			} finally {
				connection.Close();
			}
		} catch {
			state = false;
		}

		return (state);
	}
  
	/// <summary>
	/// Tries to query a database.
	/// </summary>
	/// <param name="sql">The sql string to use to perform the query.</param>
	/// <param name="data">The DataObject associated with the query.</param>
	/// <returns>A DataTable of results.</returns>
	public static DataTable QuerySilently(string sql, DataObject data)
	{
		string connectionString = CheckUserPassword(data, data.ConnectionString);
		
		DataSet ds = new DataSet();
		
		try {
			DbProviderFactory factory = DbProviderFactories.GetFactory(data.ProviderName);
			DbConnection connection = factory.CreateConnection();
			DbCommand command = factory.CreateCommand();
			DbDataAdapter adapter = factory.CreateDataAdapter();
			connection.ConnectionString = connectionString;
			command.CommandType = CommandType.Text;
			command.CommandText = sql;
			
			// The current table's parameters are bound first, from 0, and the parent's continue
			// from count, matching the order BuildSql is called in.
			if (data.CurrentTable.Rows.Count > 0) {
				command.Parameters.AddRange(AddParameters(factory, data.CurrentTable, 0));
			}
			if (data.ParentTable.Rows.Count > 0) {
				command.Parameters.AddRange(AddParameters(factory, data.ParentTable, count));
			}

			command.Connection = connection;
			adapter.SelectCommand = command;
			// Fill opens and closes the connection itself.
			adapter.Fill(ds);
		} catch (DbException) {
			return new DataTable("Error", "uri:elnerex.dblinker.error");
		} catch {
		}

		if (ds.Tables.Count > 0) {
			return (ds.Tables[0]);
		} else {
			return (new DataTable());
		}
	}
  
	/// <summary>
	/// Queries a database.
	/// </summary>
	/// <param name="sql">The sql string to use to perform the query.</param>
	/// <param name="data">The DataObject associated with the query.</param>
	/// <returns>A DataTable of results.</returns>
	public static DataTable Query(string sql, DataObject data)
	{
		string connectionString = CheckUserPassword(data, data.ConnectionString);
		
		DataSet ds = new DataSet();
		
		try {
			DbProviderFactory factory = DbProviderFactories.GetFactory(data.ProviderName);
			DbConnection connection = factory.CreateConnection();
			DbCommand command = factory.CreateCommand();
			DbDataAdapter adapter = factory.CreateDataAdapter();
			connection.ConnectionString = connectionString;
			command.CommandType = CommandType.Text;
			command.CommandText = sql;
			
			if (data.CurrentTable.Rows.Count > 0) {
				command.Parameters.AddRange(AddParameters(factory, data.CurrentTable, 0));
			}
			if (data.ParentTable.Rows.Count > 0) {
				command.Parameters.AddRange(AddParameters(factory, data.ParentTable, count));
			}
			
			command.Connection = connection;
			adapter.SelectCommand = command;
			adapter.Fill(ds);
		} catch (Exception e) {
			Elnerex.Utility.HandleError("Error while executing database query.", e);
			return new DataTable("Error", "uri:elnerex.dblinker.error");
		}

		if (ds.Tables.Count > 0) {
			return (ds.Tables[0]);
		} else {
		  return(new DataTable());
		}
	}

	/// <summary>
	/// Executes a query on the database.
	/// </summary>
	/// <param name="sql">The sql string to use to perform the execution.</param>
	/// <param name="data">The DataObject associated with the execution.</param>
	public static void Execute(string sql, DataObject data)
	{
		string connectionString = CheckUserPassword(data, data.ConnectionString);
	
		try {
			DbProviderFactory factory = DbProviderFactories.GetFactory(data.ProviderName);
			DbConnection connection = factory.CreateConnection();
			DbCommand command = factory.CreateCommand();
			connection.ConnectionString = connectionString;
			command.CommandType = CommandType.Text;
			command.CommandText = sql;
		
			// ModifiedTable values come before CurrentTable values, matching Update's SET and
			// WHERE order.
			if (data.ModifiedTable.Rows.Count > 0) {
				command.Parameters.AddRange(AddParameters(factory, data.ModifiedTable, 0));
			}
			if (data.CurrentTable.Rows.Count > 0) {
				command.Parameters.AddRange(AddParameters(factory, data.CurrentTable, count));
			}
			
			command.Connection = connection;
			try {
				connection.Open();
				command.ExecuteReader();
			} catch (DbException e) {
				Elnerex.Utility.HandleError("Error while executing database query.", e);
			} finally {
				connection.Close();
			}
		} catch (DbException e) {
			Elnerex.Utility.HandleError("Error while executing database query.", e);
		}
	}
    }
}
