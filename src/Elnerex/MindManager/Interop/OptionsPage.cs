/*
 * Options page created by OptionsPages.Add. It can be shown or deleted, and it raises Ok without
 * arguments.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("A64C4184-9E75-3CD1-C7F2-9BB8B02D1C54")]
	public interface OptionsPage
	{
		[DispId(3)]
		void Show();

		[DispId(4)]
		void Delete();

		event IOptionsPageEvents_OkEventHandler Ok;
	}
}
