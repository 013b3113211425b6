/*
 * Describes a filter on one column: name, like flag and column name are XML attributes, and the
 * value is the element text. CheckRestriction locates one restriction among others on the same
 * column, and CompareTo orders restrictions by column name, so sorting groups them by column.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DatabaseLinker {
   ///<summary>Klasse, die ein Restriction beschriebt. Also Parameter ob diese Restriction für eine Relation zutreffen soll</summary>
   [Serializable]
   public class Restriction : IComparable {
      [XmlAttribute] public string name;
      [XmlAttribute] public bool like;
      [XmlAttribute] public string columnName;
      [XmlText] public string columnValue;

      /// <summary>
      /// position must be a valid index. With column names A, B, A: position 0 gives multiple,
      /// first, not last; position 2 gives multiple, not first, last; position 1 gives not
      /// multiple, first and last.
      /// </summary>
      public static void CheckRestriction(List<Restriction> restrictions, int position, out bool isMultiple, out bool isFirst, out bool isLast) {
         isMultiple = false;
         isFirst = true;
         isLast = true;

         for (int i = 0; i < restrictions.Count; i++) {
            if (i != position && restrictions[i].columnName == restrictions[position].columnName) {
               isMultiple = true;
            }
            if (i < position && restrictions[i].columnName == restrictions[position].columnName) {
               isFirst = false;
            }
            if (i > position && restrictions[i].columnName == restrictions[position].columnName) {
               isLast = false;
            }
         }
      }
      #region [IComparable - Methoden]
      /// <summary>
      /// Uses string.CompareTo, which compares by culture; anything that is not a Restriction, null
      /// included, throws ArgumentException.
      /// </summary>
      public int CompareTo(object obj) {
         if (obj is Restriction) {
            Restriction otherRestriction = (Restriction)obj;
            return this.columnName.CompareTo(otherRestriction.columnName);
         }
         else {
            throw new ArgumentException();
         }
      }
      #endregion
   }
}
