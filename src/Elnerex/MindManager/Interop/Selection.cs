/*
 * Enumerable selection of a document. PrimaryTopic gives its main topic, Add appends an untyped
 * object, and RemoveAll clears the selection.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("6FF9DD0D-34F6-5181-173C-1E4BC39939DE")]
	public interface Selection : IEnumerable
	{
		[DispId(-4)]
		new IEnumerator GetEnumerator();

		Topic PrimaryTopic
		{
			[DispId(1)]
			get;
		}

		[DispId(3)]
		void Add(object pObject);

		[DispId(4)]
		void RemoveAll();
	}
}
