/*
 * Names colors used in the application's own interface, such as dialog backgrounds, tabs, task
 * panes, menus, toolbars and ribbon text.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public enum MmSystemColor
	{
		/// <summary>
		/// Numbering starts at 1, so mmSystemColorRibbonDarkText is 17.
		/// </summary>
		mmSystemColorDialogBackgroundBegin = 1,
		mmSystemColorDialogBackgroundEnd,
		mmSystemColorPropertySheetBackground,
		mmSystemColorGroupBoxBorder,
		mmSystemColorHotLite,
		mmSystemColorCreamy,
		mmSystemColorMenuHighlight,
		mmSystemColorInactiveTab,
		mmSystemColorTabBorder,
		mmSystemColorTaskPaneBackground,
		mmSystemColorMenuBackground,
		mmSystemColorTaskPaneTabBackground,
		mmSystemColorRibbonBrightBackground,
		mmSystemColorToolbarLightBackground,
		mmSystemColorToolbarDarkBackground,
		mmSystemColorRibbonText,
		mmSystemColorRibbonDarkText
	}
}
