/*
 * Custom property values of a data container, read and written by property URI as untyped objects;
 * the CustomProperty collection is also exposed.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("E5D62620-3C78-4E4C-5A6F-42577B7B8390")]
	public interface CustomProperties
	{
		CustomPropertyCollection CustomPropertyCollection
		{
			[DispId(1)]
			get;
		}

		[DispId(2)]
		object GetCustomPropertyValue(string pUri);

		[DispId(3)]
		void SetCustomPropertyValue(string pUri, object pValue);
	}
}
