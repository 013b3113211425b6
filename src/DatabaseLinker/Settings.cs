/*
 * Holds the display settings, defaulting to 10 records, 10 relation objects and no task pane tab,
 * and saves and loads them as XML files.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace DatabaseLinker {
   ///<summary>Klasse, bie die optionalen Settings bereitstellt.</summary>
   [Serializable]
   public class Settings {
      public Settings() {
         CountShownRecords = 10;
         CountShownRelationObjects = 10;
         ShowTaskPaneTab = false;
      }
      public int CountShownRecords;
      public int CountShownRelationObjects;
      public bool ShowTaskPaneTab;

      /// <summary>
      /// Any failure, such as a path that cannot be written, shows a warning instead of throwing.
      /// </summary>
      public static void SaveSettings(Settings settings, String fileName) {
         try {
            XmlSerializer serializer = new XmlSerializer(typeof(Settings));
            using (TextWriter writer = new StreamWriter(fileName))
               serializer.Serialize(writer, settings);
         }
         catch {
            Elnerex.Utility.ShowWarning(Properties.Resources.ErrorSaveSettings);
         }
      }
      /// <summary>
      /// XmlSerializer builds the object through the constructor, so elements missing from the file
      /// keep their defaults; a missing or unreadable file silently yields the defaults.
      /// </summary>
      public static Settings LoadSettings(String fileName) {
         Settings settings = new Settings();
         try {
            XmlSerializer serializer = new XmlSerializer(typeof(Settings));
            using (TextReader reader = new StreamReader(fileName))
               settings = (Settings)serializer.Deserialize(reader);
         }
         catch {
         }
         return (settings);
      }
   }
}
