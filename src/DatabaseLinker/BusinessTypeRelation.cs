/*
 * Keeps a mind-map topic that stands for a database relation in step with the related rows. A
 * refresh reads the topic's stored row, its paging values (start, count) and its search text,
 * fetches the matching rows of the foreign table through DataLayer, narrows them with a word
 * search and then starts a document transaction. Inside that transaction each visible row is
 * matched against the topic's existing children: by primary key when the results have one,
 * otherwise by all column values. Each matched or created child is marked read, out of date or
 * new, and children with no matching row are marked orphans. The fields _connection and _results
 * are filled by the refresh and read by the transaction handler and its helpers, so the
 * transaction only works after a refresh has run. Paging and search values live both as
 * user-editable custom properties and as topic attributes; submitting the editor copies them
 * across and refreshes only when they differ.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Elnerex.MindManager.Interop;
using Elnerex.MindManager;
using Elnerex;

namespace DatabaseLinker
{
    /// <summary>
    /// The registration helpers and the _businessType, _dataContainerDefinition,
    /// _customPropertiesDefinition, _application and _isCreated members used below come from the
    /// base class BusinessType.
    /// </summary>
    internal class BusinessTypeRelation : BusinessType, IDisposable 
    {
        private Connection _connection;
        private SchemaType _schemaType;
        private const int __start = 1; //Standardeinstellung für die Anzeige der Datensätze bei Datenbank-Relation Verknüpfungen
        private const int __columns = 2; //Standardeinstellung für die Anzeige von Spalten bei Datenbank-Relation Verknüpfungen
        /// <summary>
        /// Rows fetched by the latest refresh for the relation's foreign table, with its
        /// DefaultView narrowed to the search matches; overwritten on every refresh.
        /// </summary>
        private DataTable _results;
        /// <summary>
        /// Rebuilds the business type for an existing topic from the business type URI and
        /// connection URI stored on it, then runs CheckConnection with false, where the refresh and
        /// editor paths pass true.
        /// </summary>
        public BusinessTypeRelation(Topic topic)
        {
            CreateBusinessType(topic.BusinessTopic.BusinessTypeUri, topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeConnectionUri));
            CheckConnection(topic, false);
        }
        /// <summary>
        /// Registers the business type from plain URIs; unlike the topic constructor, it runs no
        /// connection check.
        /// </summary>
        public BusinessTypeRelation(string uri, string connectionUri)
        {
            CreateBusinessType(uri, connectionUri);
        }

        /// <summary>
        /// Key sets match only if they have the same length and, position by position, the same
        /// column text and data type name. For example, (Id:Int32) against (Id:Int64) fails, and
        /// (A, B) against (B, A) fails because order counts.
        /// </summary>
        private bool CheckPrimaryKeys(DataColumn[] currentPk, DataColumn[] parentPk)
        {
            if(currentPk.Length == parentPk.Length)
            {
                for(int i = 0; i < currentPk.Length; i++)
                {
                    if(currentPk[i].ToString() != parentPk[i].ToString() || currentPk[i].DataType.ToString() != parentPk[i].DataType.ToString())
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Builds a topic title. When the connection defines header columns for the table, its
        /// title is used; otherwise the names of up to __columns (2) columns are bracketed,
        /// skipping key, sbyte, byte and byte[] columns. For columns Id (key), Photo (byte[]),
        /// Name, City and Zip the result is "[Name] [City]".
        /// </summary>
        private string GetVisibleColumns()
        {
            string strVisibleColumns = string.Empty;
            if (_connection.ContainsHeaderColumns(_results.TableName))
            {
                strVisibleColumns = _connection.GetTopicTitle(_results.TableName);
            }
            else
            {
                int i = 0;
                foreach (DataColumn column in _results.Columns)
                {
                    if (i < __columns && !Utility.IsPrimaryKey(column.ColumnName, _results)
                        && column.DataType != typeof(sbyte) && column.DataType != typeof(byte[]) && column.DataType != typeof(byte))
                    {
                        strVisibleColumns += "[" + column.ColumnName + "] ";
                        i++;
                    }
                    // This check sits outside the condition so the loop stops as soon as two
                    // columns are taken, not only after the last column.
                    if (i == __columns)
                    {
                        break;
                    }
                }
                if (strVisibleColumns.Length > 0)
                {
                    // Drops the trailing space left by the last "[name] " piece; an empty result
                    // stays empty.
                    strVisibleColumns = strVisibleColumns.Remove(strVisibleColumns.Length - 1);
                }
            }
            return strVisibleColumns;
        }
        /// <summary>
        /// Decides which relation marker, if any, the topic shows, based on its parent topic.
        /// </summary>
        private void SetRelation(Topic topic)
        {
            string strCurrentConnectionUri = topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeConnectionUri);
            Connection currentConnection = Connection.GetConnection(strCurrentConnectionUri);
            // Strips are cleared first, so a topic that no longer meets the conditions below ends
            // up with no marker at all.
            ControlStrips.RemoveAllControlStrips(topic);
            if (currentConnection != null && currentConnection.ContainsRelationBothWays(topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeTable)))
            {
                string strCurrentUri = topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeConnectionUri);
                string strCurrentServer = topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeServer);
                string strCurrentDatabase = topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeDatabase);
                string strCurrentTable = topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeTable);
                DataTable currentTable = Utility.GetTable(topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData));
                // Only a parent that also carries this add-in's attributes is compared; a plain
                // parent leaves the topic without a strip.
                if (topic.ParentTopic != null && topic.ParentTopic.ContainsAttributesNamespace(DatabaseLinker.Uri))
                {
                    string strParentUri = topic.ParentTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeConnectionUri);
                    string strParentServer = topic.ParentTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeServer);
                    string strParentDatabase = topic.ParentTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeDatabase);
                    string strParentTable = topic.ParentTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeTable);
                    DataTable parentTable = Utility.GetTable(topic.ParentTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData));
                    // The parent must come from the same connection URI, server, database and
                    // table before its keys are compared.
                    if (strParentUri == strCurrentUri && strParentServer == strCurrentServer && strParentDatabase == strCurrentDatabase && strParentTable == strCurrentTable)
                    {
                        // Matching key layouts give the strong marker; same table but different
                        // key layouts give the potential marker.
                        if (CheckPrimaryKeys(parentTable.PrimaryKey, currentTable.PrimaryKey))
                        {
                            topic.AddControlStripType(DatabaseLinker.UriControlStripRelationStrong);
                        }
                        else
                        {
                            topic.AddControlStripType(DatabaseLinker.UriControlStripRelationPotential);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Creates a child topic for one result row. The row is stored as XML with its schema in
        /// the data attribute, next to the connection details, the table, a title and the parent's
        /// Guid.
        /// </summary>
        private Topic CreateNewTopic(Topic parentTopic, DataRow row, string uri, string table)
        {
            DataSet newData = new DataSet();
            StringWriter strWriter = new StringWriter();
            // Clone copies only the structure of _results, including its table name and primary
            // key, so the DataSet holds exactly the one row added next.
            newData.Tables.Add(_results.Clone());
            newData.Tables[0].Rows.Add(row.ItemArray);
            // WriteSchema keeps column types and keys with the value, so later reads of the data
            // attribute recover a typed one-row table with its primary key.
            newData.WriteXml(strWriter, XmlWriteMode.WriteSchema);
            Topic newTopic = parentTopic.AddSubTopic(table);
            CustomAttributes attributes = newTopic.GetAttributes(DatabaseLinker.Uri);
            attributes.SetAttributeValue(DatabaseLinker.AttributeBusinessTypeUri, uri);
            attributes.SetAttributeValue(DatabaseLinker.AttributeConnectionUri, _connection.uri);
            attributes.SetAttributeValue(DatabaseLinker.AttributeServer, _connection.server);
            attributes.SetAttributeValue(DatabaseLinker.AttributeDatabase, _connection.database);
            attributes.SetAttributeValue(DatabaseLinker.AttributeTable, table);
            attributes.SetAttributeValue(DatabaseLinker.AttributeTitle, GetVisibleColumns());
            attributes.SetAttributeValue(DatabaseLinker.AttributeData, strWriter.ToString());
            // The parent Guid is what Check, CheckPK and the orphan pass use to tell this topic's
            // own rows from other subtopics.
            attributes.SetAttributeValue(DatabaseLinker.AttributeParentGuid, parentTopic.Guid);
            newTopic.BusinessTopic.BusinessTypeUri = uri;
            return newTopic;
        }
        /// <summary>
        /// Compares the duplicate count stored on the topic with a fresh count. The comparison is
        /// on strings, so a stored "3" matches 3.
        /// </summary>
        private bool CheckCount(Topic topic, int count)
        {
            string strCount = topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeCount);
            if (strCount == count.ToString())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True when every column of the topic's stored row equals, as text, the same-named column
        /// of the visible row at position row in _results. Columns present only in the results are
        /// not checked.
        /// </summary>
        private bool CheckData(Topic topic, DataTable table, int row)
        {
            DataTable topicTable = Utility.GetTable(topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData));
            for (int i = 0; i < topicTable.Columns.Count; i++)
            {
                if (topicTable.Rows[0][topicTable.Columns[i].ColumnName].ToString() != _results.DefaultView[row].Row[topicTable.Columns[i].ColumnName].ToString())
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Searches the direct rows of topic, those whose parent Guid equals its Guid, for one
        /// whose stored key values equal, as text, those of the visible row at position row.
        /// Returns the first match or null.
        /// </summary>
        private Topic CheckPK(Topic topic, DataTable table, int row)
        {
            foreach (Topic subTopic in topic.AllSubTopics)
            {
                if (subTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeParentGuid) == topic.Guid)
                {
                    DataTable subTopicTable = Utility.GetTable(subTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData));
                    bool allPrimaryKeysEqual = true;
                    for (int i = 0; i < table.PrimaryKey.Length; i++)
                    {
                        if (subTopicTable.Rows[0][table.PrimaryKey[i].ColumnName].ToString() != _results.DefaultView[row].Row[table.PrimaryKey[i].ColumnName].ToString())
                        {
                            allPrimaryKeysEqual = false;
                            break;
                        }
                    }
                    if (allPrimaryKeysEqual)
                    {
                        return subTopic;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Like CheckPK but compares every column, for results without a primary key. Columns are
        /// paired by index: the i-th column name of table is read from both rows, so the stored row
        /// is expected to share the result's column layout. Returns the first matching child or
        /// null.
        /// </summary>
        private Topic Check(Topic topic, DataTable table, int row)
        {
            foreach (Topic subTopic in topic.AllSubTopics)
            {
                if (subTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeParentGuid) == topic.Guid)
                {
                    DataTable subTopicTable = Utility.GetTable(subTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData));
                    bool allColumnsEqual = true;
                    for (int i = 0; i < subTopicTable.Columns.Count; i++)
                    {
                        if (subTopicTable.Rows[0][table.Columns[i].ColumnName].ToString() != _results.DefaultView[row].Row[table.Columns[i].ColumnName].ToString())
                        {
                            allColumnsEqual = false;
                            break;
                        }
                    }
                    if (allColumnsEqual)
                    {
                        return subTopic;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Counts how many rows of the whole table, filtered or not, equal the visible row at
        /// position row in every column, compared as text. The row itself is always among them, so
        /// the result is at least 1; three identical rows give 3 for each.
        /// </summary>
        private int GetCount(DataTable results, int row)
        {
            int count = 0;
            foreach (DataRow resultRow in results.Rows)
            {
                bool allColumnsEqual = true;
                for (int i = 0; i < results.Columns.Count; i++)
                {
                    if (results.DefaultView[row][results.Columns[i].ColumnName].ToString() != resultRow[results.Columns[i].ColumnName].ToString())
                    {
                        allColumnsEqual = false;
                        break;
                    }
                }
                if (allColumnsEqual)
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Narrows results.DefaultView to rows that contain every word of searchTerm in at least
        /// one searchable column. Matching is case-insensitive substring matching; key and byte
        /// columns are not searched.
        /// </summary>
        private void ApplyRowFilter(DataTable results, string searchTerm)
        {
            // Showing all rows and accepting changes resets every row to Unchanged, so leftovers
            // from the previous filter do not leak into this one.
            results.DefaultView.RowStateFilter = DataViewRowState.None;
            results.AcceptChanges();

            DataTable resultsCopy = results.Copy();
            // The copy is filtered destructively, so each row remembers its index in the original
            // table for marking it afterwards.
            resultsCopy.Columns.Add("OriginalRowNumber", typeof(int));
            for (int i = 0; i < resultsCopy.Rows.Count; i++)
            {
                resultsCopy.Rows[i]["OriginalRowNumber"] = i;
            }
            resultsCopy.AcceptChanges();

            if (searchTerm != string.Empty)
            {
                // Splitting on single spaces can yield empty words for repeated spaces; these are
                // skipped below.
                string[] words = searchTerm.Split(' ');
                foreach (string word in words)
                {
                    if (word != string.Empty)
                    {
                        foreach (DataColumn column in results.Columns)
                        {
                            if (!Utility.IsPrimaryKey(column.ColumnName, results) && column.DataType != typeof(sbyte) && column.DataType != typeof(byte[]) && column.DataType != typeof(byte))
                            {
                                foreach (DataRow row in resultsCopy.Rows)
                                {
                                    // A row already marked by an earlier column is skipped,
                                    // because DataRow.SetModified only works on rows that are
                                    // Unchanged.
                                    if (row.RowState != DataRowState.Modified)
                                    {
                                        try
                                        {
                                            string val = row[column.ColumnName].ToString().ToLower();
                                            if (val.Contains(word.ToLower()))
                                            {
                                                row.SetModified();
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                        // Keeping only the rows marked for this word gives AND across words and OR
                        // across columns. For "ann berlin", a row with Name "Anna" and City
                        // "Berlin" survives both rounds, while a row with only "Anna" is dropped
                        // in the second.
                        resultsCopy = resultsCopy.GetChanges(DataRowState.Modified);
                        // GetChanges returns null when no row matched, which ends the search with
                        // no survivors.
                        if (resultsCopy == null)
                        {
                            break;
                        }
                        // Resets the survivors to Unchanged so the next word can mark them again.
                        resultsCopy.AcceptChanges();
                    }
                }
            }
            // With an empty search term the copy still holds every row here, so all rows get
            // marked and all remain visible.
            if (resultsCopy != null)
            {
                for (int i = 0; i < resultsCopy.Rows.Count; i++)
                {
                    _results.Rows[Convert.ToInt32(resultsCopy.Rows[i]["OriginalRowNumber"])].SetModified();
                }
            }
            // From now on DefaultView, and so every loop over it, sees only the marked rows, in
            // their original order.
            results.DefaultView.RowStateFilter = DataViewRowState.ModifiedCurrent;
        }
        /// <summary>
        /// Picks the first up to __columns (2) non-key columns of _results, in table order, for the
        /// business type. Unlike the title, byte columns are not skipped. A table with a key and
        /// one other column gives an array of length 1.
        /// </summary>
        private DataColumn[] CreateDataColumns()
        {
            DataColumn[] columns = new DataColumn[__columns];
            int c = 0;
            foreach (DataColumn column in _results.Columns)
            {
                if (!Utility.IsPrimaryKey(column.ColumnName, _results))
                {
                    columns[c++] = column;
                }
                if (c == __columns)
                {
                    break;
                }
            }
            if (c < __columns)
            {
                Array.Resize(ref columns, c);
            }
            return columns;
        }
        /// <summary>
        /// Runs when a topic gets this business type; the relation marker is refreshed on every
        /// add.
        /// </summary>
        protected override void _businessType_BusinessTopicAdded(Document pDocument, Topic pTopic)
        {
            SetRelation(pTopic);
            // The Exists marker limits initialization to the first add, so a topic added again
            // keeps its user's paging and search values.
            if (!pTopic.GetAttributes(DatabaseLinker.Uri).HasAttribute(DatabaseLinker.AttributeExists))
            {
                pTopic.DataContainer.CustomProperties.SetCustomPropertyValue(DatabaseLinker.AttributeStart, __start);
                pTopic.DataContainer.CustomProperties.SetCustomPropertyValue(DatabaseLinker.AttributeCount, Component.settings.CountShownRelationObjects);
                pTopic.DataContainer.CustomProperties.SetCustomPropertyValue(DatabaseLinker.AttributeSearch, string.Empty);
                // The values are read back from the custom properties and written as strings into
                // the attributes, which the refresh and editor code compare against.
                int start = Convert.ToInt32(pTopic.DataContainer.CustomProperties.GetCustomPropertyValue(DatabaseLinker.AttributeStart).ToString());
                int end = Convert.ToInt32(pTopic.DataContainer.CustomProperties.GetCustomPropertyValue(DatabaseLinker.AttributeCount).ToString());
                string search = pTopic.DataContainer.CustomProperties.GetCustomPropertyValue(DatabaseLinker.AttributeSearch).ToString();
                pTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeCount, end.ToString());
                pTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeStart, start.ToString());
                pTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeSearch, search);
                pTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeExists, true.ToString());
                // Refresh leads to _businessType_Refresh, which loads the rows and builds the
                // children.
                pTopic.BusinessTopic.Refresh();
            }
        }
        /// <summary>
        /// Called when the user submits the property editor. The edited custom properties are the
        /// new values; the attributes hold the ones used by the last load.
        /// </summary>
        private void _dataContainerDefinition_SubmitEditor(Topic pTopic)
        {
            if (CheckConnection(pTopic, true))
            {
                int end = Convert.ToInt32(pTopic.DataContainer.CustomProperties.GetCustomPropertyValue(DatabaseLinker.AttributeCount).ToString());
                int start = Convert.ToInt32(pTopic.DataContainer.CustomProperties.GetCustomPropertyValue(DatabaseLinker.AttributeStart).ToString());
                string search = pTopic.DataContainer.CustomProperties.GetCustomPropertyValue(DatabaseLinker.AttributeSearch).ToString();
                int userEnd = Convert.ToInt32(pTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeCount));
                int userStart = Convert.ToInt32(pTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeStart));
                string userSearch = pTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeSearch);
                // Rows are reloaded only when the count, start or search actually changed, so
                // submitting an unchanged editor costs no query.
                if (end != userEnd || start != userStart || search != userSearch)
                {
                    pTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeCount, end.ToString());
                    pTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeStart, start.ToString());
                    pTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeSearch, search);
                    pTopic.BusinessTopic.Refresh();
                }
            }
        }
        /// <summary>
        /// Runs inside the transaction started by _businessType_Refresh and relies on the _results
        /// and _connection it left. The topic worked on is the document's primary selection. Each
        /// visible row gets a child topic, and a Position attribute marks every child touched in
        /// this pass.
        /// </summary>
        private void transaction_Execute(Document pDocument)
        {
            Topic currentTopic = pDocument.Selection.PrimaryTopic;
            string relationUri = currentTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeRelationUri);
            string connectionUri = currentTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeConnectionUri);
            // Recovers the bare relation name by cutting off the command prefix plus the
            // connection part. For example, "<UriCommandRelation>.sales.orders" with connection
            // "<UriConnection>.sales" becomes "orders".
            Relation currentRelation = _connection.GetRelation(relationUri.Replace(DatabaseLinker.UriCommandRelation + "." + connectionUri.Replace(DatabaseLinker.UriConnection + ".", string.Empty) + ".", string.Empty));
            
            DataColumn[] columns = CreateDataColumns();
            string uri = CreateBusinessTypeUri(_connection, _results, columns, false);
            AddBusinessType(uri, _results, _connection, columns, true);

            // Without a primary key, identical rows cannot be told apart, so they share one child
            // whose text carries the number of duplicates.
            if(_results.PrimaryKey.Length == 0)
            {
                for (int i = 0; i < _results.DefaultView.Count; i++)
                {
                    Topic newChildTopic = Check(currentTopic, _results, i);
                    int count = GetCount(_results, i);
                    if (newChildTopic != null)
                    {
                        // A child that already has a Position was handled for an earlier duplicate
                        // row in this pass, so its state and count are not touched again; only its
                        // Position is moved to this row.
                        if (!newChildTopic.GetAttributes(DatabaseLinker.Uri).HasAttribute(DatabaseLinker.AttributePosition))
                        {
                            if (CheckCount(newChildTopic, count))
                            {
                                newChildTopic.BusinessTopic.BusinessTypeVariationUri = DatabaseLinker.UriBusinessTypeVariationRead;
                            }
                            else
                            {
                                newChildTopic.BusinessTopic.BusinessTypeVariationUri = DatabaseLinker.UriBusinessTypeVariationOutOfDate;
                                // The old suffix is removed and a new one added only when the
                                // count is not 1. "Anna (2)" with a new count of 3 becomes "Anna
                                // (3)", and with a count of 1 becomes "Anna".
                                newChildTopic.Text = newChildTopic.Text.Replace(" (" + newChildTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeCount) + ")", string.Empty) + ((count == 1) ? string.Empty : " (" + count.ToString() + ")");
                                newChildTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeCount, count.ToString());
                            }
                        }
                    }
                    else
                    {
                        newChildTopic = CreateNewTopic(currentTopic, _results.DefaultView[i].Row, uri, currentRelation.foreignTable);
                        newChildTopic.BusinessTopic.BusinessTypeVariationUri = DatabaseLinker.UriBusinessTypeVariationNew;
                        newChildTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeCount, count.ToString());
                        // A single row keeps the plain title; duplicates get " (n)", such as "Anna
                        // (2)".
                        newChildTopic.Text = (count == 1) ? newChildTopic.Text : newChildTopic.Text + " (" + count.ToString() + ")";
                    }
                    newChildTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributePosition, i.ToString());
                }
            }

            // With a primary key, a child is matched by its key, and changed non-key values only
            // mark it out of date.
            if(_results.PrimaryKey.Length != 0)
            {
                for (int i = 0; i < _results.DefaultView.Count; i++)
                {
                    Topic newChildTopic = CheckPK(currentTopic, _results, i);
                    if (newChildTopic != null)
                    {
                        if (CheckData(newChildTopic, _results, i))
                        {
                            newChildTopic.BusinessTopic.BusinessTypeVariationUri = DatabaseLinker.UriBusinessTypeVariationRead;
                        }
                        else
                        {
                            newChildTopic.BusinessTopic.BusinessTypeVariationUri = DatabaseLinker.UriBusinessTypeVariationOutOfDate;
                        }
                    }
                    else
                    {
                        newChildTopic = CreateNewTopic(currentTopic, _results.DefaultView[i].Row, uri, currentRelation.foreignTable);
                        newChildTopic.BusinessTopic.BusinessTypeVariationUri = DatabaseLinker.UriBusinessTypeVariationNew;
                    }
                    newChildTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributePosition, i.ToString());
                }
            }

            // A direct child not touched in this pass has no visible row, whether it was deleted,
            // filtered out by the search or paged out, and is marked orphan.
            foreach (Topic childTopic in currentTopic.AllSubTopics)
            {
                if (childTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeParentGuid) == currentTopic.Guid &&
                    !childTopic.GetAttributes(DatabaseLinker.Uri).HasAttribute(DatabaseLinker.AttributePosition))
                {
                    childTopic.BusinessTopic.BusinessTypeVariationUri = DatabaseLinker.UriBusinessTypeVariationOrphan;
                }
            }

            // Position only lives for one pass; removing it lets the next refresh start without
            // stale markers.
            foreach (Topic childTopic in currentTopic.AllSubTopics)
            {
                childTopic.GetAttributes(DatabaseLinker.Uri).DeleteAttribute(DatabaseLinker.AttributePosition);
            }
        }
        /// <summary>
        /// Looks up the connection and registers the business type with its icon. The tooltip and
        /// the three editable attributes (start, count, search) are added only when _isCreated is
        /// set after registration.
        /// </summary>
        public void CreateBusinessType(string uri, string connectionUri)
        {
            _connection = Connection.GetConnection(connectionUri);
            RegisterBusinessType(uri, connectionUri, _application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathBusinessTypeRelation);
            if (_isCreated)
            {
                _businessType.ToolTip = Properties.Resources.BusinessTypeRelationToolTip;
                AddAttribute(DatabaseLinker.AttributeStart, DatabaseLinker.AttributeStart, true, typeof(int).ToString());
                AddAttribute(DatabaseLinker.AttributeCount, DatabaseLinker.AttributeCount, true, typeof(int).ToString());
                AddAttribute(DatabaseLinker.AttributeSearch, DatabaseLinker.AttributeSearch, true, typeof(string).ToString());
            }
        }
        /// <summary>
        /// Adds handlers for refresh, editor submission and property display to those of the base
        /// class.
        /// </summary>
        protected override void AddEventHandlers()
        {
            base.AddEventHandlers();
            _businessType.Refresh += new IBusinessTypeEvents_RefreshEventHandler(_businessType_Refresh);
            _dataContainerDefinition.SubmitEditor += new IDataContainerDefinitionEvents_SubmitEditorEventHandler(_dataContainerDefinition_SubmitEditor);
            _customPropertiesDefinition.CanShowBasicOrAllProperties += new ICustomPropertiesDefinitionEvents_CanShowBasicOrAllPropertiesEventHandler(_customPropertiesDefinition_CanShowBasicOrAllProperties);
        }
        /// <summary>
        /// Reloads the related rows for pTopic and schedules the child-topic sync. The topic's
        /// stored row is the source the relation is resolved from, limited by its stored start and
        /// count.
        /// </summary>
        private void _businessType_Refresh(Document pDocument, Topic pTopic)
        {
            CustomAttributes attributes = pTopic.GetAttributes(DatabaseLinker.Uri);
            // The connection is fetched again from the topic's own attribute, so a shared instance
            // always works with the connection of the topic being refreshed.
            _connection = Connection.GetConnection(attributes.GetAttributeValue(DatabaseLinker.AttributeConnectionUri));
            if (CheckConnection(pTopic, true))
            {
                _schemaType = SchemaType.GetSchemaType(_connection.type);
                Relation relation = _connection.GetRelation(attributes.GetAttributeValue(DatabaseLinker.AttributeRelationUri).Replace(DatabaseLinker.UriCommandRelation + "." + _connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty) + ".", string.Empty));
                DataObject dataObject = new DataObject(_connection, _schemaType, Utility.GetTable(attributes.GetAttributeValue(DatabaseLinker.AttributeData)));
                dataObject.Relation = relation;
                dataObject.Start = Convert.ToInt32(attributes.GetAttributeValue(DatabaseLinker.AttributeStart));
                dataObject.Limit = Convert.ToInt32(attributes.GetAttributeValue(DatabaseLinker.AttributeCount));
                _results = DataLayer.GetRelation(dataObject);
                // A result in this namespace signals a failed query; returning here leaves the
                // existing children and their states unchanged.
                if (_results.Namespace == "uri:elnerex.dblinker.error")
                {
                    return;
                }
                // The foreign table name is what GetVisibleColumns uses for the header lookup and
                // what ends up in each child's stored schema.
                _results.TableName = relation.foreignTable;
                DataLayer.SetPrimaryKey(dataObject, _results);
                // Search is applied after the primary key is set, because key columns are excluded
                // from matching.
                ApplyRowFilter(_results, attributes.GetAttributeValue(DatabaseLinker.AttributeSearch));
                // Child creation and state changes run inside a transaction named after the
                // relation; transaction_Execute does the work.
                Transaction transaction = pDocument.NewTransaction(relation.relationName);
                transaction.Execute += new ITransactionEvents_ExecuteEventHandler(transaction_Execute);
                transaction.Start();
            }
        }
        /// <summary>
        /// Always answers false for this business type's property panel.
        /// </summary>
        private void _customPropertiesDefinition_CanShowBasicOrAllProperties(out bool pCanShowBasicOrAllProperties)
        {
            pCanShowBasicOrAllProperties = false;
        }
    }
}
