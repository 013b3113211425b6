/*
 * Describes a relation from a primary table and key to a foreign table and key, identified by a
 * uri, with every field serialized as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace DatabaseLinker {
   ///<summary>Klasse, die eine Relation zwischen einer Primär- und einer Fremdtabelle beschreibt.</summary>
   [Serializable]
   public class Relation : ICloneable {
      [XmlAttribute] public string uri;
      [XmlAttribute] public string relationName;
      [XmlAttribute] public string primaryTable;
      [XmlAttribute] public string foreignTable;
      [XmlAttribute] public string primaryKey;
      [XmlAttribute] public string foreignKey;
      /// <summary>
      /// The relation name is the text returned whenever the object is converted to a string.
      /// </summary>
      public override string ToString() {
         return (relationName);
      }
      /// <summary>
      /// Copies each of the six fields into a new Relation; because strings cannot be changed in
      /// place, the clone shares no mutable state with the original.
      /// </summary>
      public object Clone() {
         Relation clone = new Relation();
         clone.uri = uri;
         clone.relationName = relationName;
         clone.primaryTable = primaryTable;
         clone.foreignTable = foreignTable;
         clone.primaryKey = primaryKey;
         clone.foreignKey = foreignKey;
         return clone;
      }
   }
}
