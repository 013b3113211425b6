/*
 * A registered control-strip type. Uri is read-only, the name and the show-menu-on-click flag are
 * settable, and ContextMenu gives Controls to fill.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("C75C494D-8244-8F7E-E8E2-F6BDC34F81D0")]
	public interface ControlStripType
	{
		string Uri
		{
			[DispId(1)]
			get;
		}

		string FriendlyName
		{
			[DispId(2)]
			get;
			[DispId(2)]
			set;
		}

		bool ShowContextMenuOnClick
		{
			[DispId(3)]
			get;
			[DispId(3)]
			set;
		}

		Controls ContextMenu
		{
			[DispId(4)]
			get;
		}
	}
}
