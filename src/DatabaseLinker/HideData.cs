using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DatabaseLinker {
   ///<summary>Klasse, die die Datenbanken und Tabellen beschreibt, die ein Schema-Typ nicht anzeigt</summary>
   [Serializable]
   public class HideData {
      public HideData() {
         Databases = new List<string>();
         Tables = new List<Table>();
      }
      [XmlArrayItem("Database")] public List<string> Databases;
      [XmlArrayItem("Table")] public List<Table> Tables;
   }
}
