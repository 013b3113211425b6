/*
 * One custom property. Its URI, name, Basic flag and format definition are read-only, while Value
 * is a settable untyped object.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("77B4F53A-C715-E85F-6A80-7FBE198A342F")]
	public interface CustomProperty
	{
		string Uri
		{
			[DispId(1)]
			get;
		}

		string CustomPropertyName
		{
			[DispId(2)]
			get;
		}

		object Value
		{
			[DispId(3)]
			get;
			[DispId(3)]
			set;
		}

		bool Basic
		{
			[DispId(4)]
			get;
		}

		CustomPropertyFormatDefinition CustomPropertyFormat
		{
			[DispId(5)]
			get;
		}
	}
}
