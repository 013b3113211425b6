/*
 * Names the folders the application can report, such as its templates, icons and macros folders;
 * numbering starts at 1, so mmDirectoryLocal is 13.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	public enum MmDirectory
	{
		mmDirectoryApplication = 1,
		mmDirectorySystem,
		mmDirectoryMyMaps,
		mmDirectoryTemplates,
		mmDirectoryImages,
		mmDirectoryBackgroundImages,
		mmDirectoryIcons,
		mmDirectoryShapes,
		mmDirectoryMapParts,
		mmDirectoryStyles,
		mmDirectoryMapMarkerLists,
		mmDirectoryMacros,
		mmDirectoryLocal
	}
}
