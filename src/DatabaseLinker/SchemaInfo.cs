using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DatabaseLinker {
   ///<summary>Klasse, die eine Schema-Collection mit ihrem Spalten-Mapping und ihren Restrictions beschreibt</summary>
   [Serializable]
   public class SchemaInfo {
      public SchemaInfo() {
         // Starts as an empty list, so entries can be added without a null check.
         Restrictions = new List<Restriction>();
      }
      [XmlAttribute] public string name;
      [XmlAttribute] public string collectionName;
      [XmlAttribute] public string columnMapping;
      public List<Restriction> Restrictions;
   }
}
