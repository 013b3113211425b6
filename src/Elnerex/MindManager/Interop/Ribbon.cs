/*
 * Entry to the ribbon; Tabs gives the collection to which new tabs are added.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("F309BF4B-CCF8-01EB-2FE4-541107671578")]
	public interface Ribbon
	{
		RibbonTabs Tabs
		{
			[DispId(1)]
			get;
		}
	}
}
