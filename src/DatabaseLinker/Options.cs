/*
 * Carries parameters for a configuration map: start and end enclosing strings, a limit flag and a
 * parameter, each serialized as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace DatabaseLinker {
   ///<summary>Klasse, die Parameter für ConfigurationMaps bereitstellt</summary>
   [Serializable]
   public class Options {
      [XmlAttribute] public string encloseStart;
      [XmlAttribute] public string encloseEnd;
      [XmlAttribute] public bool limit;
      [XmlAttribute] public string parameter;
   }
}
