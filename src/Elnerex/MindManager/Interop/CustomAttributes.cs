/*
 * String attributes obtained per namespace through GetAttributes. Each can be read, written,
 * tested for presence or deleted, and DeleteAll removes all of them at once.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("3EAD21DC-4107-DB80-096B-8C01D9264A1F")]
	public interface CustomAttributes
	{
		[DispId(1)]
		string GetAttributeValue(string pName);

		[DispId(2)]
		void SetAttributeValue(string pName, string pValue);

		[DispId(3)]
		bool HasAttribute(string pName);

		[DispId(4)]
		void DeleteAttribute(string pName);

		[DispId(5)]
		void DeleteAll();
	}
}
