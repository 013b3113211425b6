/*
 * Root COM interface of the host application. Its getters hand out the other interop objects: the
 * active document and all open documents, the business-type and control-strip registries,
 * commands, ribbon, task panes, options pages and utilities. Each member carries the dispatch
 * identifier that the COM object assigns to it.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("E498749F-3C42-246D-50B1-5C81C101D988")]
	public interface Application
	{
		Document ActiveDocument
		{
			[DispId(1)]
			get;
		}

		Documents AllDocuments
		{
			[DispId(2)]
			get;
		}

		BusinessTypeRegistry BusinessTypeRegistry
		{
			[DispId(3)]
			get;
		}

		Commands Commands
		{
			[DispId(4)]
			get;
		}

		ControlStripTypeRegistry ControlStripTypeRegistry
		{
			[DispId(5)]
			get;
		}

		Ribbon Ribbon
		{
			[DispId(6)]
			get;
		}

		TaskPanes TaskPanes
		{
			[DispId(7)]
			get;
		}

		OptionsPages OptionsPages
		{
			[DispId(8)]
			get;
		}

		Utilities Utilities
		{
			[DispId(9)]
			get;
		}

		[DispId(10)]
		string GetPath(MmDirectory pDirectory);

		[DispId(11)]
		bool GetProductExpired();

		[DispId(12)]
		FileDialog GetFileDialog(MmFileDialogType pType);

		[DispId(13)]
		void ShowHelp(int pHelpId);

		/// <summary>
		/// Handlers receive the Document that was opened.
		/// </summary>
		event IApplicationEvents_DocumentOpenEventHandler DocumentOpen;
	}
}
