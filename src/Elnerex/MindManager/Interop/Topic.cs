/*
 * Topic of a document and also a DocumentObject. Its text is readable and writable, and it gives
 * its title, GUID, parent, subtopics, relationships, business-type link and data container. It
 * adds subtopics by text and attaches, tests or removes control-strip types by URI.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elnerex.MindManager.Interop
{
	[ComImport]
	[Guid("25812BF4-5695-9AA5-F28D-C570F341A3BA")]
	public interface Topic : DocumentObject
	{
		string Text
		{
			[DispId(1)]
			get;
			[DispId(1)]
			set;
		}

		Title Title
		{
			[DispId(2)]
			get;
		}

		string Guid
		{
			[DispId(3)]
			get;
		}

		Topic ParentTopic
		{
			[DispId(4)]
			get;
		}

		ITopics AllSubTopics
		{
			[DispId(5)]
			get;
		}

		IRelationships AllRelationships
		{
			[DispId(6)]
			get;
		}

		BusinessTopic BusinessTopic
		{
			[DispId(7)]
			get;
		}

		DataContainer DataContainer
		{
			[DispId(8)]
			get;
		}

		/// <summary>
		/// Returns the new subtopic, created under this topic with the given text.
		/// </summary>
		[DispId(9)]
		Topic AddSubTopic(string pText);

		[DispId(10)]
		bool ContainsAttributesNamespace(string pNamespace);

		[DispId(11)]
		void AddControlStripType(string pUri);

		[DispId(12)]
		void RemoveControlStripType(string pUri);

		[DispId(13)]
		bool ContainsControlStripType(string pUri);

		[DispId(14)]
		void CenterInView();
	}
}
