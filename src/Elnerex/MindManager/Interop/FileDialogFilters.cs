/*
 * Filters of a FileDialog, each a description with an extensions string. Count gives their number,
 * and Delete removes one by index.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("772FCF21-B7A0-E85F-28FA-800581190B0F")]
	public interface FileDialogFilters
	{
		int Count
		{
			[DispId(1)]
			get;
		}

		[DispId(2)]
		void Add(string pDescription, string pExtensions);

		[DispId(3)]
		void Delete(int pIndex);
	}
}
