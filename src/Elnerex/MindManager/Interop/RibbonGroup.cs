/*
 * Ribbon group whose GroupControls collection receives buttons and popup menus.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("FBB80520-CA03-15B6-BE27-92411C585349")]
	public interface RibbonGroup
	{
		Controls GroupControls
		{
			[DispId(2)]
			get;
		}
	}
}
