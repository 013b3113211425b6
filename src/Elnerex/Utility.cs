/*
 * Stateless helpers for the add-in. They show message boxes that all share one caption and store
 * strings per user under a fixed registry key in HKEY_CURRENT_USER, with one subkey per hash name.
 * They also delete files, release COM objects, check DataTable columns and read a table back from
 * XML. CreateHash yields 32 hex characters with no backslash, so its result fits as such a subkey
 * name.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Elnerex
{
	// Hilfsfunktionen, die die Add-ins von Elnerex gemeinsam nutzen
	public static class Utility
	{
		/// <summary>
		/// Title of every message box shown by these helpers.
		/// </summary>
		private const string __caption = "Database Linker";
		/// <summary>
		/// Relative to HKEY_CURRENT_USER; the hash-based methods append a backslash and the subkey
		/// name.
		/// </summary>
		private const string __registryKey = "Software\\Elnerex\\Database Linker";

		// Ordner des Add-ins in den Anwendungsdaten des Benutzers, mit abschließendem Trennzeichen
		public static string UserDir
		{
			// Only builds the path; the folder is not created here.
			get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Elnerex\\Database Linker\\"; }
		}

		public static void ShowWarning(string message)
		{
			MessageBox.Show(message, __caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static void ShowInformation(string message)
		{
			MessageBox.Show(message, __caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static DialogResult ShowQuestion(string message)
		{
			// Returns DialogResult.OK or DialogResult.Cancel, depending on the button chosen.
			return MessageBox.Show(message, __caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
		}

		public static void HandleError(string message, Exception exception)
		{
			// The message comes first, then a line break, then exception.Message; a null exception
			// throws NullReferenceException here.
			ShowWarning(message + Environment.NewLine + exception.Message);
		}

		// Liest einen Ja/Nein-Schalter aus dem Registry-Schlüssel des Add-ins; fehlt der Wert, ist der Schalter an
		public static bool GetKey(string name)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(__registryKey))
			{
				// A missing key or a missing value both give null, which the next line treats as
				// on.
				object value = key == null ? null : key.GetValue(name);
				// Only "0" or "false", in any letter case, switches off. A DWORD 0 prints as "0"
				// and is off, and "False" is off, while "no" or 1 stay on.
				return value == null || (value.ToString() != "0" && !value.ToString().Equals(bool.FalseString, StringComparison.OrdinalIgnoreCase));
			}
		}

		public static string LoadFromReg(string hash, string name)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(__registryKey + "\\" + hash))
			{
				// Null results when the subkey or value is missing, and also for non-string values
				// such as a DWORD, because of the as cast.
				return key == null ? null : key.GetValue(name) as string;
			}
		}

		public static void SaveToReg(string hash, string name, string value)
		{
			// CreateSubKey opens the subkey or creates it, including any missing parents.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(__registryKey + "\\" + hash))
			{
				// Null is stored as an empty string, so a later LoadFromReg returns an empty
				// string, not null.
				key.SetValue(name, value ?? string.Empty);
			}
		}

		public static void RemoveKey(string hash)
		{
			// Deletes the hash subkey with all its values and children; false means a missing
			// subkey throws nothing.
			Registry.CurrentUser.DeleteSubKeyTree(__registryKey + "\\" + hash, false);
		}

		public static void DeleteFile(string fileName)
		{
			// File.Exists returns false for null or invalid paths, so such names are skipped
			// without an exception.
			if (File.Exists(fileName))
				File.Delete(fileName);
		}

		// Gibt ein COM-Objekt frei; verwaltete Objekte bleiben unberührt
		public static void Release(object value)
		{
			// ReleaseComObject lowers the runtime wrapper's count, and at zero the object becomes
			// unusable through every reference to that wrapper, so callers must not use it
			// afterwards.
			if (value != null && Marshal.IsComObject(value))
				Marshal.ReleaseComObject(value);
		}

		public static bool IsPrimaryKey(string columnName, DataTable table)
		{
			// A table without a primary key has an empty array and gives false; a null table
			// throws.
			foreach (DataColumn column in table.PrimaryKey)
			{
				// The == comparison is ordinal and case-sensitive, so "ID" does not match "Id".
				if (column.ColumnName == columnName)
					return true;
			}
			return false;
		}

		public static bool CheckColumns(DataColumn[] columns, string columnName)
		{
			// A null array and null entries are tolerated and simply lead to false.
			if (columns != null)
			{
				foreach (DataColumn column in columns)
				{
					if (column != null && column.ColumnName == columnName)
						return true;
				}
			}
			return false;
		}

		public static string CreateHash(string value)
		{
			using (MD5 md5 = MD5.Create())
			{
				// MD5 over the UTF-8 bytes gives 16 bytes, which BitConverter prints as pairs
				// joined by dashes. Removing the dashes leaves 32 uppercase hex characters. A null
				// value throws in GetBytes.
				return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(value))).Replace("-", string.Empty);
			}
		}

		// Liest die Tabelle, die WriteXml(..., XmlWriteMode.WriteSchema) einer DataTable oder eines DataSets schrieb
		public static DataTable GetTable(string xml)
		{
			DataSet dataSet = new DataSet();
			// ReadSchema builds the columns from the schema embedded in the XML instead of
			// inferring them from the data.
			dataSet.ReadXml(new StringReader(xml), XmlReadMode.ReadSchema);
			// XML without any table yields an empty new DataTable rather than null. A returned
			// first table still belongs to dataSet, so it cannot be added to another DataSet
			// before being removed from this one.
			return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : new DataTable();
		}
	}
}
