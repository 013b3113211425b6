/*
 * Adds a ribbon tab at an index with a caption and URI, returning it.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("DDE5014F-9646-6C3F-C510-D4CE998065A6")]
	public interface RibbonTabs
	{
		[DispId(1)]
		RibbonTab Add(int pIndex, string pCaption, string pUri);
	}
}
