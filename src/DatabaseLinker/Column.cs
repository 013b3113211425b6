/*
 * Describes one database column selection, carrying table and column names plus header and basic
 * flags as XML attributes; Clone copies all four fields into a fresh instance so that edits to the
 * copy leave the original unchanged.
 */
using System;
using System.Xml.Serialization;

namespace DatabaseLinker
{
    [Serializable]
    public class Column : ICloneable
    {
        // ********************
        // * Public Interface *
        // ********************

        [XmlAttribute]
        public string tableName;
        [XmlAttribute]
        public string columnName;
        [XmlAttribute]
        public bool header;
        [XmlAttribute]
        public bool basic;

        public Column()
        {
        }

        public object Clone()
        {
            Column column = new Column();

            column.tableName = this.tableName;
            column.columnName = this.columnName;
            column.header = this.header;
            column.basic = this.basic;

            return column;
        }
    }
}
