/*
 * Named transaction from IDocument.NewTransaction, with a Start call and an Execute event.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("1B0FFAAE-3973-401F-71CD-000AB9F7856E")]
	public interface Transaction
	{
		[DispId(1)]
		void Start();

		event ITransactionEvents_ExecuteEventHandler Execute;
	}
}
