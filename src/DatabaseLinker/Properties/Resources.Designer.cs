namespace DatabaseLinker.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DatabaseLinker.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Database record ähnelt.
        /// </summary>
        internal static string BusinessTypeIdentifierToolTip {
            get {
                return ResourceManager.GetString("BusinessTypeIdentifierToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Database record (offline) ähnelt.
        /// </summary>
        internal static string BusinessTypeOfflineToolTip {
            get {
                return ResourceManager.GetString("BusinessTypeOfflineToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Related database records ähnelt.
        /// </summary>
        internal static string BusinessTypeRelationToolTip {
            get {
                return ResourceManager.GetString("BusinessTypeRelationToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Database record without primary key ähnelt.
        /// </summary>
        internal static string BusinessTypeUnknownToolTip {
            get {
                return ResourceManager.GetString("BusinessTypeUnknownToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Record deleted ähnelt.
        /// </summary>
        internal static string BusinessTypeVariationDeletedToolTip {
            get {
                return ResourceManager.GetString("BusinessTypeVariationDeletedToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die New record ähnelt.
        /// </summary>
        internal static string BusinessTypeVariationNewToolTip {
            get {
                return ResourceManager.GetString("BusinessTypeVariationNewToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die No connection to the database ähnelt.
        /// </summary>
        internal static string BusinessTypeVariationNoConnectionToolTip {
            get {
                return ResourceManager.GetString("BusinessTypeVariationNoConnectionToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Record no longer related ähnelt.
        /// </summary>
        internal static string BusinessTypeVariationOrphanToolTip {
            get {
                return ResourceManager.GetString("BusinessTypeVariationOrphanToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Record out of date ähnelt.
        /// </summary>
        internal static string BusinessTypeVariationOutOfDateToolTip {
            get {
                return ResourceManager.GetString("BusinessTypeVariationOutOfDateToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Record read ähnelt.
        /// </summary>
        internal static string BusinessTypeVariationReadToolTip {
            get {
                return ResourceManager.GetString("BusinessTypeVariationReadToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Cancel ähnelt.
        /// </summary>
        internal static string ButtonCancel {
            get {
                return ResourceManager.GetString("ButtonCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die OK ähnelt.
        /// </summary>
        internal static string ButtonOK {
            get {
                return ResourceManager.GetString("ButtonOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Copy ähnelt.
        /// </summary>
        internal static string CaptionCopy {
            get {
                return ResourceManager.GetString("CaptionCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Database ähnelt.
        /// </summary>
        internal static string CaptionDatabaseName {
            get {
                return ResourceManager.GetString("CaptionDatabaseName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Do you really want to remove the selected connection? ähnelt.
        /// </summary>
        internal static string CaptionDeleteConnection {
            get {
                return ResourceManager.GetString("CaptionDeleteConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die no information available ähnelt.
        /// </summary>
        internal static string CaptionNoInformationAvailable {
            get {
                return ResourceManager.GetString("CaptionNoInformationAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Server ähnelt.
        /// </summary>
        internal static string CaptionServerAdress {
            get {
                return ResourceManager.GetString("CaptionServerAdress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Table ähnelt.
        /// </summary>
        internal static string CaptionTableName {
            get {
                return ResourceManager.GetString("CaptionTableName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Information on this record topic ähnelt.
        /// </summary>
        internal static string CaptionTopicInformation {
            get {
                return ResourceManager.GetString("CaptionTopicInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Add Connection ähnelt.
        /// </summary>
        internal static string CommandAddConnectionCaption {
            get {
                return ResourceManager.GetString("CommandAddConnectionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Browse Databases ähnelt.
        /// </summary>
        internal static string CommandBrowseDatabasesCaption {
            get {
                return ResourceManager.GetString("CommandBrowseDatabasesCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Convert to Topics ähnelt.
        /// </summary>
        internal static string CommandConvertCaption {
            get {
                return ResourceManager.GetString("CommandConvertCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Disconnect ähnelt.
        /// </summary>
        internal static string CommandDisconnectCaption {
            get {
                return ResourceManager.GetString("CommandDisconnectCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Edit Business Type... ähnelt.
        /// </summary>
        internal static string CommandEditCaption {
            get {
                return ResourceManager.GetString("CommandEditCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Information ähnelt.
        /// </summary>
        internal static string CommandInfoCaption {
            get {
                return ResourceManager.GetString("CommandInfoCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Manage Connections ähnelt.
        /// </summary>
        internal static string CommandManageConnectionsCaption {
            get {
                return ResourceManager.GetString("CommandManageConnectionsCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Configure Connection ähnelt.
        /// </summary>
        internal static string ControlConfigureConnectionCaption {
            get {
                return ResourceManager.GetString("ControlConfigureConnectionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Relations ähnelt.
        /// </summary>
        internal static string ControlRelationsCaption {
            get {
                return ResourceManager.GetString("ControlRelationsCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Basic property ähnelt.
        /// </summary>
        internal static string ControlStripConfigurationBasicPropertyToolTip {
            get {
                return ResourceManager.GetString("ControlStripConfigurationBasicPropertyToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Hidden table ähnelt.
        /// </summary>
        internal static string ControlStripConfigurationHiddenTableToolTip {
            get {
                return ResourceManager.GetString("ControlStripConfigurationHiddenTableToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Topic text ähnelt.
        /// </summary>
        internal static string ControlStripConfigurationTopicTextToolTip {
            get {
                return ResourceManager.GetString("ControlStripConfigurationTopicTextToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Explore relations ähnelt.
        /// </summary>
        internal static string ControlStripExporeRelationsToolTip {
            get {
                return ResourceManager.GetString("ControlStripExporeRelationsToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die No relation ähnelt.
        /// </summary>
        internal static string ControlStripRelationNoneToolTip {
            get {
                return ResourceManager.GetString("ControlStripRelationNoneToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Potential relation ähnelt.
        /// </summary>
        internal static string ControlStripRelationPotentialToolTip {
            get {
                return ResourceManager.GetString("ControlStripRelationPotentialToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Strong relation ähnelt.
        /// </summary>
        internal static string ControlStripRelationStrongToolTip {
            get {
                return ResourceManager.GetString("ControlStripRelationStrongToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Basic properties of the record ähnelt.
        /// </summary>
        internal static string DialogBusinessTypesCaption {
            get {
                return ResourceManager.GetString("DialogBusinessTypesCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die choose a schema type ähnelt.
        /// </summary>
        internal static string DialogConnectionsChooseSchemaType {
            get {
                return ResourceManager.GetString("DialogConnectionsChooseSchemaType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Database: ähnelt.
        /// </summary>
        internal static string DialogConnectionsDatabase {
            get {
                return ResourceManager.GetString("DialogConnectionsDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Name: ähnelt.
        /// </summary>
        internal static string DialogConnectionsName {
            get {
                return ResourceManager.GetString("DialogConnectionsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Password: ähnelt.
        /// </summary>
        internal static string DialogConnectionsPassword {
            get {
                return ResourceManager.GetString("DialogConnectionsPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Schema type: ähnelt.
        /// </summary>
        internal static string DialogConnectionsSchemaType {
            get {
                return ResourceManager.GetString("DialogConnectionsSchemaType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Server: ähnelt.
        /// </summary>
        internal static string DialogConnectionsServer {
            get {
                return ResourceManager.GetString("DialogConnectionsServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Test ähnelt.
        /// </summary>
        internal static string DialogConnectionsTest {
            get {
                return ResourceManager.GetString("DialogConnectionsTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die The connection works. ähnelt.
        /// </summary>
        internal static string DialogConnectionsTestSuccess {
            get {
                return ResourceManager.GetString("DialogConnectionsTestSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Database Connection ähnelt.
        /// </summary>
        internal static string DialogConnectionsTitle {
            get {
                return ResourceManager.GetString("DialogConnectionsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die User name: ähnelt.
        /// </summary>
        internal static string DialogConnectionsUser {
            get {
                return ResourceManager.GetString("DialogConnectionsUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Connections to export: ähnelt.
        /// </summary>
        internal static string DialogExportConnections {
            get {
                return ResourceManager.GetString("DialogExportConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die File name: ähnelt.
        /// </summary>
        internal static string DialogExportFileName {
            get {
                return ResourceManager.GetString("DialogExportFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Export Connections ähnelt.
        /// </summary>
        internal static string DialogExportTitle {
            get {
                return ResourceManager.GetString("DialogExportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Relate columns ähnelt.
        /// </summary>
        internal static string DocumentBarRelate {
            get {
                return ResourceManager.GetString("DocumentBarRelate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Save configuration ähnelt.
        /// </summary>
        internal static string DocumentBarSave {
            get {
                return ResourceManager.GetString("DocumentBarSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Please close the configuration map of this connection bef... ähnelt.
        /// </summary>
        internal static string ErrorCloseConfigMapDelete {
            get {
                return ResourceManager.GetString("ErrorCloseConfigMapDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Please close the configuration map of this connection bef... ähnelt.
        /// </summary>
        internal static string ErrorCloseConfigMapEdit {
            get {
                return ResourceManager.GetString("ErrorCloseConfigMapEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die The connection could not be opened. Please check its sett... ähnelt.
        /// </summary>
        internal static string ErrorConfiguratonConnectionInvalid {
            get {
                return ResourceManager.GetString("ErrorConfiguratonConnectionInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Please choose a schema type. ähnelt.
        /// </summary>
        internal static string ErrorConnectionNoSchemaType {
            get {
                return ResourceManager.GetString("ErrorConnectionNoSchemaType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die The configuration file could not be loaded. ähnelt.
        /// </summary>
        internal static string ErrorLoadConfiguration {
            get {
                return ResourceManager.GetString("ErrorLoadConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die The database of this topic cannot be reached. ähnelt.
        /// </summary>
        internal static string ErrorNoConnection {
            get {
                return ResourceManager.GetString("ErrorNoConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die The configuration file could not be saved. ähnelt.
        /// </summary>
        internal static string ErrorSaveConfiguration {
            get {
                return ResourceManager.GetString("ErrorSaveConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die The connection could not be saved. ähnelt.
        /// </summary>
        internal static string ErrorSaveConnection {
            get {
                return ResourceManager.GetString("ErrorSaveConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die The schema type could not be saved. ähnelt.
        /// </summary>
        internal static string ErrorSaveSchemaType {
            get {
                return ResourceManager.GetString("ErrorSaveSchemaType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die The settings could not be saved. ähnelt.
        /// </summary>
        internal static string ErrorSaveSettings {
            get {
                return ResourceManager.GetString("ErrorSaveSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die The database file is read-only or does not exist; the rec... ähnelt.
        /// </summary>
        internal static string ErrorUpdateReadOnly {
            get {
                return ResourceManager.GetString("ErrorUpdateReadOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Add... ähnelt.
        /// </summary>
        internal static string OptionPaneAdd {
            get {
                return ResourceManager.GetString("OptionPaneAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Connections ähnelt.
        /// </summary>
        internal static string OptionPaneConnections {
            get {
                return ResourceManager.GetString("OptionPaneConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Duplicate ähnelt.
        /// </summary>
        internal static string OptionPaneDuplicate {
            get {
                return ResourceManager.GetString("OptionPaneDuplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Export... ähnelt.
        /// </summary>
        internal static string OptionPaneExport {
            get {
                return ResourceManager.GetString("OptionPaneExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Import... ähnelt.
        /// </summary>
        internal static string OptionPaneImport {
            get {
                return ResourceManager.GetString("OptionPaneImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Records shown per page: ähnelt.
        /// </summary>
        internal static string OptionPaneRecords {
            get {
                return ResourceManager.GetString("OptionPaneRecords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Related records shown: ähnelt.
        /// </summary>
        internal static string OptionPaneRelations {
            get {
                return ResourceManager.GetString("OptionPaneRelations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Remove ähnelt.
        /// </summary>
        internal static string OptionPaneRemove {
            get {
                return ResourceManager.GetString("OptionPaneRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Settings ähnelt.
        /// </summary>
        internal static string OptionPaneSettings {
            get {
                return ResourceManager.GetString("OptionPaneSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Show the task pane tab at start ähnelt.
        /// </summary>
        internal static string OptionPaneTaskPane {
            get {
                return ResourceManager.GetString("OptionPaneTaskPane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Edit... ähnelt.
        /// </summary>
        internal static string OptionPaneUpdate {
            get {
                return ResourceManager.GetString("OptionPaneUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Databases ähnelt.
        /// </summary>
        internal static string RibbonGroupCaption {
            get {
                return ResourceManager.GetString("RibbonGroupCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Server: the path of the Access database file. ähnelt.
        /// </summary>
        internal static string StringsConnectionHelpAccess {
            get {
                return ResourceManager.GetString("StringsConnectionHelpAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Server: the folder that holds the CSV files. ähnelt.
        /// </summary>
        internal static string StringsConnectionHelpCsv {
            get {
                return ResourceManager.GetString("StringsConnectionHelpCsv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Server: the path of the Excel workbook. ähnelt.
        /// </summary>
        internal static string StringsConnectionHelpExcel {
            get {
                return ResourceManager.GetString("StringsConnectionHelpExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Enter the server, the database and, where needed, the use... ähnelt.
        /// </summary>
        internal static string StringsConnectionHelpGeneric {
            get {
                return ResourceManager.GetString("StringsConnectionHelpGeneric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Server: host name or address of the MySQL or MariaDB serv... ähnelt.
        /// </summary>
        internal static string StringsConnectionHelpMySql {
            get {
                return ResourceManager.GetString("StringsConnectionHelpMySql", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Import connections ähnelt.
        /// </summary>
        internal static string StringsImport {
            get {
                return ResourceManager.GetString("StringsImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Import ähnelt.
        /// </summary>
        internal static string StringsImportButton {
            get {
                return ResourceManager.GetString("StringsImportButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Database Linker configuration ähnelt.
        /// </summary>
        internal static string StringsImportExportFilter {
            get {
                return ResourceManager.GetString("StringsImportExportFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Import and export connections with their schema types as ... ähnelt.
        /// </summary>
        internal static string StringsImportExportInformation {
            get {
                return ResourceManager.GetString("StringsImportExportInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Add to map ähnelt.
        /// </summary>
        internal static string TaskPaneAddToMap {
            get {
                return ResourceManager.GetString("TaskPaneAddToMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Next &gt; ähnelt.
        /// </summary>
        internal static string TaskPaneNext {
            get {
                return ResourceManager.GetString("TaskPaneNext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die &lt; Previous ähnelt.
        /// </summary>
        internal static string TaskPanePrevious {
            get {
                return ResourceManager.GetString("TaskPanePrevious", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Records {0}-{1} of {2} ähnelt.
        /// </summary>
        internal static string TaskPaneRecords {
            get {
                return ResourceManager.GetString("TaskPaneRecords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherchiert eine lokalisierte Zeichenfolge, die Search ähnelt.
        /// </summary>
        internal static string TaskPaneSearch {
            get {
                return ResourceManager.GetString("TaskPaneSearch", resourceCulture);
            }
        }
    }
}
