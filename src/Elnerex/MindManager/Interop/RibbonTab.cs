/*
 * Tab created by RibbonTabs.Add; Groups takes new groups, and Delete removes the tab.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("E2384796-34FF-DE3F-143B-306CA6766DE4")]
	public interface RibbonTab
	{
		RibbonGroups Groups
		{
			[DispId(2)]
			get;
		}

		[DispId(3)]
		void Delete();
	}
}
