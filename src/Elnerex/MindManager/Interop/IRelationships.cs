/*
 * Declares the COM contract for a relationships collection, so .NET code can enumerate it with
 * foreach and attach new relationships to topics.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[DefaultMember("Item")]
	[Guid("71CFA1E3-EB54-43CA-99BF-38546FB09580")]
	public interface IRelationships : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard COM enumeration slot; the custom marshaler converts the
		/// returned COM enumerator into an IEnumerator.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[DispId(100)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Relationship AddToTopic([In][MarshalAs(UnmanagedType.Interface)] Topic pTopic, [In][MarshalAs(UnmanagedType.BStr)] string pCalloutText = "");
	}
}
