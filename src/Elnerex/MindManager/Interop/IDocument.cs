/*
 * Members shared by documents: topic ranges, the selection, the central topic, a GUID string,
 * document bars, attributes per namespace, SaveAs and named transactions.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("C4DB62E9-EA62-06E7-8E56-D047666C0B62")]
	public interface IDocument
	{
		[DispId(1)]
		Range Range(MmRange pRange, bool pIncludeSubTopics);

		Selection Selection
		{
			[DispId(2)]
			get;
		}

		Topic CentralTopic
		{
			[DispId(3)]
			get;
		}

		string Guid
		{
			[DispId(4)]
			get;
		}

		DocumentBars DocumentBars
		{
			[DispId(6)]
			get;
		}

		[DispId(7)]
		CustomAttributes GetAttributes(string pNamespace);

		/// <summary>
		/// The saved file joins the recent-file list unless false is passed.
		/// </summary>
		[DispId(9)]
		void SaveAs(string pFileName, bool pAddToRecentFileList = true);

		[DispId(10)]
		Transaction NewTransaction(string pName);
	}
}
