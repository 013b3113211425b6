/*
 * Opens or creates a mind map for configuring one database connection: the database's tables and
 * columns become read-only topics, and the user's choices are kept as topic attributes and
 * relationships. The constructor derives a hash from the command uri, loads the connection and its
 * schema type, tests the connection, creates the bar control, and starts a document transaction
 * whose Execute handler builds the map. SaveConfigurationMap later reads those attributes and
 * relationships back into the connection, writes the connection file and tells business types that
 * use this connection to rebuild their relation commands. Dispose deletes the hosted bar and
 * releases the document reference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Elnerex.MindManager.Interop;
using DatabaseLinker.Properties;
using Application = Elnerex.MindManager.Interop.Application;
using Document = Elnerex.MindManager.Interop.Document;

namespace DatabaseLinker
{
    internal class ConfigurationMap : IDisposable
    {
        private readonly Application _application;
        private Document _document;
        /// <summary>
        /// Interop bar created in transaction_Execute around _documentBarControl's window handle;
        /// it is null until then, which is why Dispose checks it.
        /// </summary>
        private Elnerex.MindManager.Interop.DocumentBar _documentBar;
        private DocumentBar _documentBarControl;
        private Connection _connection;
        private SchemaType _schemaType;
        /// <summary>
        /// Result of the connection test in the constructor; when false, the Execute handler only
        /// shows a warning and neither reads the schema nor saves the map.
        /// </summary>
        private bool _valid;

        private string _uri;

        /// <summary>
        /// The hash is everything after the configuration command prefix and one separator
        /// character; for a prefix of length 10, Substring(11) returns the rest of the uri.
        /// </summary>
        public ConfigurationMap(string uri)
        {
            string hash = uri.Substring(DatabaseLinker.UriCommandConfiguration.Length + 1);
            // The map file sits in the user's connection folder under the hash plus the map
            // extension; transaction_Execute builds the same path for SaveAs.
            string fileName = Elnerex.Utility.UserDir + DatabaseLinker.FolderConnection + "\\" + hash + DatabaseLinker.ExtensionConfigurationMap;

            _application = Component.application;
            _uri = uri;
            // The connection uri is the connection prefix, a dot and the hash, the same form
            // SaveConfigurationMap strips back off to name the connection file.
            _connection = Connection.GetConnection(DatabaseLinker.UriConnection + "." + hash);
            _schemaType = SchemaType.GetSchemaType(_connection.type);
            // Reopening an existing map keeps the attributes the user set earlier; otherwise a new
            // document is added.
            _document = System.IO.File.Exists(fileName) ? _application.AllDocuments.Open(fileName) : _application.AllDocuments.Add(true);
            // Tested once here; the result decides both the bar control's state and whether the
            // Execute handler rebuilds the map.
            _valid = DataLayer.TestConnection(new DataObject(_connection, _schemaType, DatabaseLinker.SchemaTypeTables));
            _documentBarControl = new DocumentBar(this, _valid, fileName);

            // The Execute handler does all map building inside this transaction, so the document
            // must be open and the bar control created first.
            Transaction transaction = _document.NewTransaction(DatabaseLinker.DialogTitle);
            transaction.Execute += new ITransactionEvents_ExecuteEventHandler(transaction_Execute);
            transaction.Start();
            Elnerex.Utility.Release(transaction);

            // Registers this map in the component's shared list of open configuration maps.
            Component.configurationMaps.Add(this);
        }

        public Document Document
        {
            get { return _document; }
        }

        /// <summary>
        /// Returns the first entry of topic.AllSubTopics whose text and uri attribute both match,
        /// or null. A null parent yields null, so nested calls such as a column lookup inside a
        /// missing table fall through to null.
        /// </summary>
        private Topic GetTopic(string topicText, Topic topic, string attribute)
        {
            if (topic == null)
                return null;
            foreach (Topic t in topic.AllSubTopics)
            {
                if (t.Text == topicText && t.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeUri) == attribute)
                    return t;
            }
            return null;
        }

        /// <summary>
        /// Looks through all relationships of the active document for one marked as a configuration
        /// relation that joins two column topics. Direction matters: primaryTopic must be the first
        /// connected object and secondaryTopic the second, compared by Guid.
        /// </summary>
        private Relationship GetRelationship(Topic primaryTopic, Topic secondaryTopic)
        {
            foreach (Relationship r in _application.ActiveDocument.Range(MmRange.mmRangeAllRelationships, true))
            {
                if (
                    r.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeUri) == DatabaseLinker.UriConfigurationRelation &&
                    r.ConnectedObject1.Type == MmDocumentObjectType.mmDocumentObjectTypeTopic &&
                    r.ConnectedObject2.Type == MmDocumentObjectType.mmDocumentObjectTypeTopic)
                {
                    var t1 = (Topic) r.ConnectedObject1;
                    var t2 = (Topic) r.ConnectedObject2;
                    if (t1.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeUri) == DatabaseLinker.UriConfigurationColumn &&
                        t2.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeUri) == DatabaseLinker.UriConfigurationColumn &&
                        t1.Guid == primaryTopic.Guid && t2.Guid == secondaryTopic.Guid)
                        return r;
                }
            }
            return null;
        }

        public void HideDocumentBar()
        {
            // Hides every bar of the document, not only the one this map added.
            foreach (Elnerex.MindManager.Interop.DocumentBar db in _document.DocumentBars)
            {
                db.IsVisible = false;
            }
        }

        /// <summary>
        /// Deletes all attributes in the plugin's namespace on every topic; attributes on the
        /// document itself and on relationships are not touched.
        /// </summary>
        public void RemoveAllInformation()
        {
            foreach (Topic t in _document.Range(MmRange.mmRangeAllTopics, true))
            {
                t.GetAttributes(DatabaseLinker.Uri).DeleteAll();
            }
        }

        public void SaveConfigurationMap()
        {
            // The four lists are cleared and rebuilt entirely from the map, so anything no longer
            // marked in the map is dropped from the connection.
            _connection.Relations.Clear();
            _connection.Columns.Clear();
            _connection.Tables.Clear();
            _connection.TopicTitles.Clear();
            foreach (Relationship r in _application.ActiveDocument.Range(MmRange.mmRangeAllRelationships, true))
            {
                // Any relationship carrying a uri attribute is read as a relation, with both ends
                // cast to topics and each table name taken from the parent topic's text.
                if (r.GetAttributes(DatabaseLinker.Uri).HasAttribute(DatabaseLinker.AttributeUri))
                {
                    var relation = new Relation
                    {
                        primaryTable = ((Topic) r.ConnectedObject1).ParentTopic.Text,
                        foreignTable = ((Topic) r.ConnectedObject2).ParentTopic.Text,
                        primaryKey = ((Topic) r.ConnectedObject1).Text,
                        foreignKey = ((Topic) r.ConnectedObject2).Text
                    };
                    // With no callout the name is built from the ends, e.g. "Orders: Id -> Lines:
                    // OrderId"; otherwise the text of the callout at index 1 is used.
                    relation.relationName = (r.AllCalloutTopics.Count == 0
                        ? string.Format("{0}: {1} -> {2}: {3}",
                            relation.primaryTable, relation.primaryKey, relation.foreignTable,
                            relation.foreignKey)
                        : r.AllCalloutTopics[1].Text);
                    // The uri is a hash of the four names joined, so the same tables and keys
                    // always give the same uri.
                    relation.uri = Elnerex.Utility.CreateHash(relation.primaryTable + relation.foreignTable + relation.primaryKey + relation.foreignKey);
                    _connection.Relations.Add(relation);
                }
            }

            foreach (Topic t in _application.ActiveDocument.Range(MmRange.mmRangeAllTopics, true))
            {
                // Table topics that carry the hidden attribute go into Tables; its value is not
                // read, only its presence.
                if (t.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeUri) == DatabaseLinker.UriConfigurationTable &&
                    t.GetAttributes(DatabaseLinker.Uri).HasAttribute(DatabaseLinker.AttributeTableHidden))
                {
                    _connection.Tables.Add(t.Text);
                }
                // A column is kept if it has the basic or text attribute; header records the text
                // attribute.
                if (t.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeUri) == DatabaseLinker.UriConfigurationColumn &&
                    (t.GetAttributes(DatabaseLinker.Uri).HasAttribute(DatabaseLinker.AttributeColumnBasic) ||
                     t.GetAttributes(DatabaseLinker.Uri).HasAttribute(DatabaseLinker.AttributeColumnText)))
                {
                    var column = new Column
                    {
                        header = t.GetAttributes(DatabaseLinker.Uri).HasAttribute(DatabaseLinker.AttributeColumnText),
                        basic = t.GetAttributes(DatabaseLinker.Uri).HasAttribute(DatabaseLinker.AttributeColumnBasic),
                        columnName = t.Text,
                        tableName = t.ParentTopic.Text
                    };
                    _connection.Columns.Add(column);
                }
            }

            // Collects each distinct table name that has at least one kept column.
            var tableNames = new List<string>();
            foreach (var c in _connection.Columns)
            {
                if (!tableNames.Contains(c.tableName))
                    tableNames.Add(c.tableName);
            }
            foreach (string s in tableNames)
            {
                // For header columns FirstName and LastName the loop builds "[FirstName]:
                // [LastName]: " and Remove cuts the trailing ": ". Tables with no header column
                // get no TopicTitle.
                string titles = "";
                foreach (var c in _connection.Columns)
                {
                    if (c.tableName == s && c.header)
                        titles += "[" + c.columnName + "]: ";
                }
                if (titles.Length > 0) titles = titles.Remove(titles.Length - 2);
                if (titles.Length > 0) _connection.TopicTitles.Add(new TopicTitle(s, titles));
            }

            // The file name is the connection uri without its prefix and dot, i.e. the same hash
            // the constructor used.
            Connection.SaveConnection(_connection,
                Elnerex.Utility.UserDir + DatabaseLinker.FolderConnection + "\\" +
                _connection.uri.Replace(DatabaseLinker.UriConnection + ".", string.Empty) + DatabaseLinker.ExtensionConnection);

            // Business types bound to this connection rebuild their relation commands so they pick
            // up the new relation list.
            foreach (var bt in Component.businessTypes)
            {
                if (bt.ConnectionUri == _connection.uri)
                    bt.UpdateRelationCommands();
            }
        }

        private void transaction_Execute(Document pDocument)
        {
            // The bar control's window handle is passed as an int so the document bar can host it
            // at the top.
            _documentBar = _document.DocumentBars.Add((int)_documentBarControl.Handle,
                                                             false);
            _documentBar.BarPlacement = MmBarPlacement.mmBarPlacementTop;
            _documentBar.Size = _documentBarControl.PreferredSize;
            _documentBar.IsVisible = true;

            var dataObject = new DataObject(_connection, _schemaType, DatabaseLinker.SchemaTypeTables);

            // These attributes mark the document as a configuration map and tie it to its
            // connection.
            _document.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeUri, DatabaseLinker.UriConfiguration);
            _document.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeConnectionUri, _connection.uri);
            _document.CentralTopic.Title.Text = _connection.name;
            _document.CentralTopic.Title.ReadOnly = true;
            _document.CentralTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeUri,
                                                                               DatabaseLinker.UriConfigurationDatabase);
            _document.CentralTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeDatabase,
                                                                               _connection.name);
            if (!_valid)
                Elnerex.Utility.ShowWarning(Resources.ErrorConfiguratonConnectionInvalid);
            else
            {
                // Each schema entry's ToString() is used as a table name.
                object[] schema = DataLayer.GetSchemaWithRestrictions(dataObject);

                // Control strips are removed from every topic first and added again below from the
                // saved Tables and Columns, so the strips follow the saved configuration.
                foreach (Topic t in _document.Range(MmRange.mmRangeAllTopics, true))
                {
                    ControlStrips.RemoveAllControlStrips(t);
                }

                if (schema != null)
                {
                    foreach (object table in schema)
                    {
                        // Existing table topics are matched by text and uri attribute and reused,
                        // so reopening a map keeps its attributes; unknown tables become new
                        // subtopics.
                        Topic tableTopic = GetTopic(table.ToString(), _document.CentralTopic, DatabaseLinker.UriConfigurationTable);
                        tableTopic = tableTopic == null ? _document.CentralTopic.AddSubTopic(table.ToString()) : tableTopic;
                        tableTopic.Title.ReadOnly = true;
                        tableTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeUri,
                                                                              DatabaseLinker.UriConfigurationTable);
                        tableTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeDatabase,
                                                                              _document.CentralTopic.Text);
                        tableTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeTable,
                                                                              tableTopic.Text);
                        dataObject.CurrentTable = new System.Data.DataTable(table.ToString());
                        var columns = DataLayer.GetColumns(dataObject);
                        foreach (System.Data.DataColumn dc in columns.Columns)
                        {
                            // Columns of type sbyte, byte or byte[] are left out of the map.
                            if (dc.DataType != typeof (sbyte) && dc.DataType != typeof (byte[]) &&
                                dc.DataType != typeof (byte))
                            {
                                Topic columnTopic = GetTopic(dc.ColumnName, tableTopic, DatabaseLinker.UriConfigurationColumn);
                                columnTopic = columnTopic == null ? tableTopic.AddSubTopic(dc.ColumnName) : columnTopic;
                                columnTopic.Title.ReadOnly = true;
                                columnTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeUri,
                                                                                       DatabaseLinker.UriConfigurationColumn);
                                columnTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeDatabase,
                                                                                       _document.CentralTopic.Text);
                                columnTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeTable,
                                                                                       tableTopic.Text);
                                columnTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeColumn,
                                                                                       columnTopic.Text);
                                columnTopic.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(
                                    DatabaseLinker.AttributeType, dc.DataType.ToString());
                            }
                        }
                    }
                }

                // Saved relations are drawn again; a relation whose table or column topic no
                // longer exists is skipped.
                foreach (Relation relation in _connection.Relations)
                {
                    Topic primaryTopic =
                        GetTopic(relation.primaryKey,
                                 GetTopic(relation.primaryTable, _document.CentralTopic, DatabaseLinker.UriConfigurationTable),
                                 DatabaseLinker.UriConfigurationColumn);
                    Topic foreignTopic =
                        GetTopic(relation.foreignKey,
                                 GetTopic(relation.foreignTable, _document.CentralTopic, DatabaseLinker.UriConfigurationTable),
                                 DatabaseLinker.UriConfigurationColumn);
                    if (primaryTopic == null || foreignTopic == null)
                        continue;
                    Relationship r = GetRelationship(primaryTopic, foreignTopic);
                    // An existing matching relationship is reused, and a callout holding the
                    // relation name is added only if it has none.
                    r = r == null ? primaryTopic.AllRelationships.AddToTopic(foreignTopic, relation.relationName) : r;
                    if (r.AllCalloutTopics.Count == 0) r.AllCalloutTopics.Add(string.Empty).Text = relation.relationName;
                    r.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeUri, DatabaseLinker.UriConfigurationRelation);
                }

                foreach (string table in _connection.Tables)
                {
                    Topic t = GetTopic(table, _document.CentralTopic, DatabaseLinker.UriConfigurationTable);
                    if (t == null)
                        continue;
                    t.AddControlStripType(DatabaseLinker.UriControlStripConfigurationTable);
                    // Stored as true.ToString(); SaveConfigurationMap only checks that the
                    // attribute exists.
                    t.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeTableHidden, true.ToString());
                }

                foreach (Column column in _connection.Columns)
                {
                    // Columns are found through their table topic; a missing table or column skips
                    // the entry.
                    Topic t = GetTopic(column.columnName, GetTopic(column.tableName, _document.CentralTopic, DatabaseLinker.UriConfigurationTable),
                                 DatabaseLinker.UriConfigurationColumn);
                    if (t == null)
                        continue;
                    if (column.header)
                    {
                        t.AddControlStripType(DatabaseLinker.UriControlStripConfigurationTopic);
                        t.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeColumnText, true.ToString());
                    }
                    if (column.basic)
                    {
                        t.AddControlStripType(DatabaseLinker.UriControlStripConfigurationBasic);
                        t.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeColumnBasic, true.ToString());
                    }
                }

                // Saves to the same hash-named path the constructor checks, so the next open
                // reuses this map; this only happens when the connection test passed.
                _application.ActiveDocument.SaveAs(Elnerex.Utility.UserDir + DatabaseLinker.FolderConnection + "\\" +
                                                    _connection.uri.Replace(DatabaseLinker.UriConnection + ".", String.Empty) +
                                                    DatabaseLinker.ExtensionConfigurationMap, false);
            }

            // Runs in both branches so the bar control shows the current data even when the
            // connection was invalid.
            _documentBarControl.UpdateData();
        }

        public void Dispose()
        {
            // The control is disposed before the interop bar that hosts it is deleted.
            _documentBarControl.Dispose();
            _documentBarControl = null;
            if (_documentBar != null)
            {
                _documentBar.Delete();
                Elnerex.Utility.Release(_documentBar);
            }
            // The document reference is released in every case, whether or not the bar was
            // created.
            Elnerex.Utility.Release(_document);
            GC.SuppressFinalize(this);
        }
    }
}
