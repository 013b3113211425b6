/*
 * Declares the COM contract for a topic collection, with enumeration, indexed access, a count and
 * creation of new topics, optionally from a template file.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("D2B00A94-1E5B-42F7-B7A9-EEEDF67406B8")]
	public interface ITopics : IEnumerable
	{
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		Topic this[[In] int index]
		{
			// DispId 0 makes this indexer the COM default member, so an index lookup goes to the
			// collection's default property.
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		int Count
		{
			[DispId(20)]
			get;
		}

		[DispId(100)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Topic Add([In][MarshalAs(UnmanagedType.BStr)] string pTemplateFile = "");
	}
}
