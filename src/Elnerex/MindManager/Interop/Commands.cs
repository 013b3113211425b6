/*
 * Enumerable set of commands; Add registers one under an add-in name and a command name.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("C441EE50-C88F-6E5E-3A7C-69FC69DAD8B8")]
	public interface Commands : IEnumerable
	{
		[DispId(-4)]
		new IEnumerator GetEnumerator();

		[DispId(1)]
		Command Add(string pAddInName, string pName);
	}
}
