/*
 * Adds a group with a caption and URI at an index of a tab.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("D74C1EEB-CF80-E613-1E06-3FBA3043A9FD")]
	public interface RibbonGroups
	{
		[DispId(1)]
		RibbonGroup Add(int pIndex, string pCaption, string pUri);
	}
}
