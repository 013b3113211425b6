using System;
using System.Drawing;
using System.Windows.Forms;

namespace DatabaseLinker {
   partial class OptionPane : Form {
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionPane));
         this.panel1 = new System.Windows.Forms.Panel();
         this.label_Connections = new System.Windows.Forms.Label();
         this.label_Dividor1 = new System.Windows.Forms.Label();
         this.button_Add = new System.Windows.Forms.Button();
         this.button_Update = new System.Windows.Forms.Button();
         this.button_Duplicate = new System.Windows.Forms.Button();
         this.button_Remove = new System.Windows.Forms.Button();
         this.button_Import = new System.Windows.Forms.Button();
         this.button_Export = new System.Windows.Forms.Button();
         this.label_ExportInformation = new System.Windows.Forms.Label();
         this.label_Settings = new System.Windows.Forms.Label();
         this.label_Dividor2 = new System.Windows.Forms.Label();
         this.label_Records = new System.Windows.Forms.Label();
         this.numericUpDown_Records = new System.Windows.Forms.NumericUpDown();
         this.label_Relations = new System.Windows.Forms.Label();
         this.numericUpDown_Relations = new System.Windows.Forms.NumericUpDown();
         this.checkBox_TaskPaneTab = new System.Windows.Forms.CheckBox();
         this.panel2 = new System.Windows.Forms.Panel();
         this.listBox_Connections = new System.Windows.Forms.ListBox();
         this.panel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Records)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Relations)).BeginInit();
         this.panel2.SuspendLayout();
         this.SuspendLayout();
         // 
         // panel1
         // 
         this.panel1.Controls.Add(this.panel2);
         this.panel1.Controls.Add(this.label_Connections);
         this.panel1.Controls.Add(this.label_Dividor1);
         this.panel1.Controls.Add(this.button_Add);
         this.panel1.Controls.Add(this.button_Update);
         this.panel1.Controls.Add(this.button_Duplicate);
         this.panel1.Controls.Add(this.button_Remove);
         this.panel1.Controls.Add(this.button_Import);
         this.panel1.Controls.Add(this.button_Export);
         this.panel1.Controls.Add(this.label_ExportInformation);
         this.panel1.Controls.Add(this.label_Settings);
         this.panel1.Controls.Add(this.label_Dividor2);
         this.panel1.Controls.Add(this.label_Records);
         this.panel1.Controls.Add(this.numericUpDown_Records);
         this.panel1.Controls.Add(this.label_Relations);
         this.panel1.Controls.Add(this.numericUpDown_Relations);
         this.panel1.Controls.Add(this.checkBox_TaskPaneTab);
         resources.ApplyResources(this.panel1, "panel1");
         this.panel1.Name = "panel1";
         // 
         // label_Connections
         // 
         resources.ApplyResources(this.label_Connections, "label_Connections");
         this.label_Connections.Name = "label_Connections";
         // 
         // label_Dividor1
         // 
         resources.ApplyResources(this.label_Dividor1, "label_Dividor1");
         this.label_Dividor1.BackColor = System.Drawing.SystemColors.ControlDark;
         this.label_Dividor1.Name = "label_Dividor1";
         // 
         // button_Add
         // 
         resources.ApplyResources(this.button_Add, "button_Add");
         this.button_Add.Name = "button_Add";
         this.button_Add.UseVisualStyleBackColor = true;
         this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
         // 
         // button_Update
         // 
         resources.ApplyResources(this.button_Update, "button_Update");
         this.button_Update.Name = "button_Update";
         this.button_Update.UseVisualStyleBackColor = true;
         this.button_Update.Click += new System.EventHandler(this.button_Update_Click);
         // 
         // button_Duplicate
         // 
         resources.ApplyResources(this.button_Duplicate, "button_Duplicate");
         this.button_Duplicate.Name = "button_Duplicate";
         this.button_Duplicate.UseVisualStyleBackColor = true;
         this.button_Duplicate.Click += new System.EventHandler(this.button_Duplicate_Click);
         // 
         // button_Remove
         // 
         resources.ApplyResources(this.button_Remove, "button_Remove");
         this.button_Remove.Name = "button_Remove";
         this.button_Remove.UseVisualStyleBackColor = true;
         this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
         // 
         // button_Import
         // 
         resources.ApplyResources(this.button_Import, "button_Import");
         this.button_Import.Name = "button_Import";
         this.button_Import.UseVisualStyleBackColor = true;
         this.button_Import.Click += new System.EventHandler(this.button_Import_Click);
         // 
         // button_Export
         // 
         resources.ApplyResources(this.button_Export, "button_Export");
         this.button_Export.Name = "button_Export";
         this.button_Export.UseVisualStyleBackColor = true;
         this.button_Export.Click += new System.EventHandler(this.button_Export_Click);
         // 
         // label_ExportInformation
         // 
         resources.ApplyResources(this.label_ExportInformation, "label_ExportInformation");
         this.label_ExportInformation.Name = "label_ExportInformation";
         // 
         // label_Settings
         // 
         resources.ApplyResources(this.label_Settings, "label_Settings");
         this.label_Settings.Name = "label_Settings";
         // 
         // label_Dividor2
         // 
         resources.ApplyResources(this.label_Dividor2, "label_Dividor2");
         this.label_Dividor2.BackColor = System.Drawing.SystemColors.ControlDark;
         this.label_Dividor2.Name = "label_Dividor2";
         // 
         // label_Records
         // 
         resources.ApplyResources(this.label_Records, "label_Records");
         this.label_Records.Name = "label_Records";
         // 
         // numericUpDown_Records
         // 
         resources.ApplyResources(this.numericUpDown_Records, "numericUpDown_Records");
         this.numericUpDown_Records.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
         this.numericUpDown_Records.Name = "numericUpDown_Records";
         this.numericUpDown_Records.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
         // 
         // label_Relations
         // 
         resources.ApplyResources(this.label_Relations, "label_Relations");
         this.label_Relations.Name = "label_Relations";
         // 
         // numericUpDown_Relations
         // 
         resources.ApplyResources(this.numericUpDown_Relations, "numericUpDown_Relations");
         this.numericUpDown_Relations.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
         this.numericUpDown_Relations.Name = "numericUpDown_Relations";
         this.numericUpDown_Relations.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
         // 
         // checkBox_TaskPaneTab
         // 
         resources.ApplyResources(this.checkBox_TaskPaneTab, "checkBox_TaskPaneTab");
         this.checkBox_TaskPaneTab.Name = "checkBox_TaskPaneTab";
         this.checkBox_TaskPaneTab.UseVisualStyleBackColor = true;
         // 
         // panel2
         // 
         resources.ApplyResources(this.panel2, "panel2");
         this.panel2.Controls.Add(this.listBox_Connections);
         this.panel2.Name = "panel2";
         // 
         // listBox_Connections
         // 
         resources.ApplyResources(this.listBox_Connections, "listBox_Connections");
         this.listBox_Connections.FormattingEnabled = true;
         this.listBox_Connections.Name = "listBox_Connections";
         this.listBox_Connections.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox_Connections_MouseDoubleClick);
         this.listBox_Connections.SelectedIndexChanged += new System.EventHandler(this.listBox_Connections_SelectedIndexChanged);
         // 
         // OptionPane
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.BackColor = System.Drawing.SystemColors.Control;
         this.Controls.Add(this.panel1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
         this.Name = "OptionPane";
         this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionPane_HelpRequested);
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Records)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Relations)).EndInit();
         this.panel2.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      private void InitializeRessources() {
         panel1.SuspendLayout();
         SuspendLayout();

         this.BackColor = System.Drawing.ColorTranslator.FromWin32(Component.application.Utilities.GetSystemColor(Elnerex.MindManager.Interop.MmSystemColor.mmSystemColorDialogBackgroundBegin));
         label_Dividor1.BackColor = System.Drawing.ColorTranslator.FromWin32(Component.application.Utilities.GetSystemColor(Elnerex.MindManager.Interop.MmSystemColor.mmSystemColorGroupBoxBorder));
         label_Dividor2.BackColor = System.Drawing.ColorTranslator.FromWin32(Component.application.Utilities.GetSystemColor(Elnerex.MindManager.Interop.MmSystemColor.mmSystemColorGroupBoxBorder));
         if (Environment.OSVersion.Version.Major < 6) {
            label_Settings.ForeColor = Color.FromArgb(0, 70, 213);
            label_Connections.ForeColor = Color.FromArgb(0, 70, 213);
         }
         else {
            label_Connections.Padding = new Padding(0, 0, 3, 0);
            label_Settings.Padding = new Padding(0, 0, 3, 0);
         }

         label_Settings.Text = Properties.Resources.OptionPaneSettings;
         label_Connections.Text = Properties.Resources.OptionPaneConnections;
         button_Add.Text = Properties.Resources.OptionPaneAdd;
         button_Update.Text = Properties.Resources.OptionPaneUpdate;
         button_Duplicate.Text = Properties.Resources.OptionPaneDuplicate;
         button_Export.Text = Properties.Resources.OptionPaneExport;
         button_Import.Text = Properties.Resources.OptionPaneImport;
         button_Remove.Text = Properties.Resources.OptionPaneRemove;
         label_ExportInformation.Text = Properties.Resources.StringsImportExportInformation;
         label_Records.Text = Properties.Resources.OptionPaneRecords;
         label_Relations.Text = Properties.Resources.OptionPaneRelations;
         checkBox_TaskPaneTab.Text = Properties.Resources.OptionPaneTaskPane;

         panel1.ResumeLayout(false);
         panel1.PerformLayout();
         ResumeLayout(false);
      }

      #region [IDisposable]
      /// <summary> 
      /// Verwendete Ressourcen bereinigen.
      /// </summary>
      /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion

      private System.ComponentModel.IContainer components;
      private Panel panel1;
      private Label label_Dividor1;
      private Label label_Connections;
      private Button button_Add;
      private Button button_Update;
      private Button button_Duplicate;
      private Button button_Remove;
      private Label label_Settings;
      private Label label_Dividor2;
      private Button button_Export;
      private Button button_Import;
      private Label label_ExportInformation;
      private Label label_Records;
      private NumericUpDown numericUpDown_Records;
      private CheckBox checkBox_TaskPaneTab;
      private Label label_Relations;
      private NumericUpDown numericUpDown_Relations;
      private Panel panel2;
      private ListBox listBox_Connections;
   }
}
