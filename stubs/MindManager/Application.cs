// Stand-in for MindManager: the application object, its maps and a list helper
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using I = Elnerex.MindManager.Interop;

namespace MindManager
{
	// Ordered list behind every enumerable collection of the API (enumerates a snapshot)
	public class Items<T> : IEnumerable
	{
		public readonly List<T> L = new List<T>();

		public int Count => L.Count;

		public IEnumerator GetEnumerator() => L.ToArray().GetEnumerator();

		public T Add(T item)
		{
			L.Add(item);
			return item;
		}

		// Inserts at index, an index out of range appends
		public T Insert(T item, int index)
		{
			L.Insert(index < 0 || index > L.Count ? L.Count : index, item);
			return item;
		}
	}

	public class Application : I.Application, I.Utilities
	{
		readonly string _system;
		public Document Active;
		public readonly Documents Docs;
		public readonly BusinessTypeRegistry Types = new BusinessTypeRegistry();
		public readonly Commands Cmds = new Commands();
		public readonly ControlStripTypeRegistry Strips = new ControlStripTypeRegistry();
		public readonly Ribbon Tabs = new Ribbon();
		public readonly TaskPanes Panes = new TaskPanes();
		public readonly OptionsPages Pages = new OptionsPages();

		public Application(string systemFolder)
		{
			_system = systemFolder.TrimEnd('\\', '/') + "\\";
			Docs = new Documents(this);
		}

		public I.Document ActiveDocument => Active;
		public I.Documents AllDocuments => Docs;
		public I.BusinessTypeRegistry BusinessTypeRegistry => Types;
		public I.Commands Commands => Cmds;
		public I.ControlStripTypeRegistry ControlStripTypeRegistry => Strips;
		public I.Ribbon Ribbon => Tabs;
		public I.TaskPanes TaskPanes => Panes;
		public I.OptionsPages OptionsPages => Pages;
		public I.Utilities Utilities => this;

		public event I.IApplicationEvents_DocumentOpenEventHandler DocumentOpen;

		// The add-in asks only for the system folder
		public string GetPath(I.MmDirectory pDirectory) => _system;

		// No licence exists: the product is always expired
		public bool GetProductExpired() => true;

		public I.FileDialog GetFileDialog(I.MmFileDialogType pType) => new FileDialog();

		/// <summary>
		/// The body is empty, so the help id is ignored and nothing opens, whereas MindManager
		/// displays the requested help topic.
		/// </summary>
		public void ShowHelp(int pHelpId)
		{
		}

		/// <summary>
		/// pColor is ignored, so every requested colour gives the Windows control colour, whereas
		/// MindManager answers with the colour that was asked for.
		/// </summary>
		public int GetSystemColor(I.MmSystemColor pColor) => ColorTranslator.ToWin32(SystemColors.Control);

		public void OnDocumentOpen(Document document) => DocumentOpen?.Invoke(document);
	}

	public class Documents : Items<Document>, I.Documents
	{
		readonly Application _application;

		public Documents(Application application)
		{
			_application = application;
		}

		public I.Document Add(bool pVisible = true) => Show(new Document(_application));

		public I.Document Open(string pFileName, string pPassword = "", bool pVisible = true)
		{
			Document document = Show(Document.Load(_application, pFileName));
			_application.OnDocumentOpen(document);
			return document;
		}

		Document Show(Document document)
		{
			_application.Active = Add(document);
			return document;
		}
	}
}
