/*
 * Pairs a table name, stored as an XML attribute, with title text stored as the element's text.
 * Clone copies both strings into a new instance.
 */
using System;
using System.Xml.Serialization;

namespace DatabaseLinker
{
	[Serializable]
	public class TopicTitle : ICloneable
	{
		[XmlAttribute]
		public string tableName;
		[XmlText]
		public string value;

		public TopicTitle () { }
		public TopicTitle (string tableName, string value)
		{
			this.tableName = tableName;
			this.value = value;
		}

		#region ICloneable Members
		public object Clone()
		{
			TopicTitle newTopicTitle = new TopicTitle();
			newTopicTitle.tableName = tableName;
			newTopicTitle.value = value;

			return newTopicTitle;
		}
		#endregion
	}
}
