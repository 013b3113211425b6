// Stand-in for MindManager: maps, topics, relationships, attributes and the map file
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using I = Elnerex.MindManager.Interop;

namespace MindManager
{
	public class Attributes : I.CustomAttributes
	{
		public readonly Dictionary<string, string> D = new Dictionary<string, string>();

		public string GetAttributeValue(string pName) => D.TryGetValue(pName, out string value) ? value : "";
		public void SetAttributeValue(string pName, string pValue) => D[pName] = pValue ?? "";
		public bool HasAttribute(string pName) => D.ContainsKey(pName);
		public void DeleteAttribute(string pName) => D.Remove(pName);
		public void DeleteAll() => D.Clear();
	}

	// Anything carrying a guid and attributes per namespace
	public class Obj
	{
		public readonly Dictionary<string, Attributes> Ns = new Dictionary<string, Attributes>();

		public string Guid { get; set; } = System.Guid.NewGuid().ToString();

		public I.CustomAttributes GetAttributes(string pNamespace)
		{
			if (!Ns.TryGetValue(pNamespace, out Attributes attributes))
				Ns[pNamespace] = attributes = new Attributes();
			return attributes;
		}

		public bool ContainsAttributesNamespace(string pNamespace) => Ns.TryGetValue(pNamespace, out Attributes a) && a.D.Count > 0;

		public IEnumerable<XElement> SaveAttributes() => Ns.Where(n => n.Value.D.Count > 0).Select(n => new XElement("ns", new XAttribute("name", n.Key),
			n.Value.D.Select(a => new XElement("a", new XAttribute("name", a.Key), new XAttribute("value", a.Value)))));

		public void LoadAttributes(XElement element)
		{
			foreach (XElement ns in element.Elements("ns"))
				foreach (XElement a in ns.Elements("a"))
					GetAttributes((string)ns.Attribute("name")).SetAttributeValue((string)a.Attribute("name"), (string)a.Attribute("value"));
		}
	}

	public class Range : Items<object>, I.Range
	{
	}

	public class Selection : Items<Topic>, I.Selection
	{
		public I.Topic PrimaryTopic => L.FirstOrDefault();

		public void Add(object pObject)
		{
			if (pObject is Topic topic && !L.Contains(topic))
				L.Add(topic);
		}

		public void RemoveAll() => L.Clear();
	}

	public class Transaction : I.Transaction
	{
		readonly Document _document;

		public Transaction(Document document)
		{
			_document = document;
		}

		public event I.ITransactionEvents_ExecuteEventHandler Execute;

		/// <summary>
		/// Execute runs at once, on the calling thread, during Start.
		/// </summary>
		public void Start() => Execute?.Invoke(_document);
	}

	public class Document : Obj, I.Document
	{
		public readonly Application App;
		public readonly Topic Central;
		public readonly List<Relationship> Rels = new List<Relationship>();
		public readonly Selection Sel = new Selection();
		public readonly DocumentBars Bars = new DocumentBars();

		public Document(Application application)
		{
			App = application;
			Central = new Topic(this, null, null) { Text = "Central Topic" };
		}

		public string FullName { get; set; } = "";
		public I.Selection Selection => Sel;
		public I.Topic CentralTopic => Central;
		public I.DocumentBars DocumentBars => Bars;

		public I.Range Range(I.MmRange pRange, bool pIncludeSubTopics)
		{
			Range range = new Range();
			if (pRange == I.MmRange.mmRangeAll || pRange == I.MmRange.mmRangeAllTopics)
				range.L.AddRange(Central.All());
			if (pRange == I.MmRange.mmRangeAll || pRange == I.MmRange.mmRangeAllRelationships)
				range.L.AddRange(Rels);
			return range;
		}

		/// <summary>
		/// pName is ignored. MindManager uses a transaction to group the changes made in Execute
		/// into one undoable step, and this stub keeps no undo history at all.
		/// </summary>
		public I.Transaction NewTransaction(string pName) => new Transaction(this);

		public void Activate() => App.Active = this;

		public void Close()
		{
			App.Docs.L.Remove(this);
			if (App.Active == this)
				App.Active = App.Docs.L.LastOrDefault();
		}

		/// <summary>
		/// Writes a plain XML tree in this stub's own layout, not MindManager's zipped .mmap
		/// format, so only Load below reads such a file back. pAddToRecentFileList is ignored.
		/// </summary>
		public void SaveAs(string pFileName, bool pAddToRecentFileList = true)
		{
			new XElement("map", new XAttribute("guid", Guid), SaveAttributes(), Central.Save(),
				Rels.Select(r => new XElement("relationship", new XAttribute("from", r.From.Guid), new XAttribute("to", r.To.Guid),
					r.SaveAttributes(), r.Callouts.L.Select(t => t.Save())))).Save(pFileName);
			FullName = pFileName;
		}

		public static Document Load(Application application, string fileName)
		{
			XElement map = XElement.Load(fileName);
			Document document = new Document(application) { Guid = (string)map.Attribute("guid"), FullName = fileName };
			document.LoadAttributes(map);
			document.Central.Load(map.Element("topic"));
			Dictionary<string, Topic> topics = document.Central.All().ToDictionary(t => t.Guid);
			foreach (XElement element in map.Elements("relationship"))
			{
				Relationship relationship = new Relationship(topics[(string)element.Attribute("from")], topics[(string)element.Attribute("to")]);
				relationship.LoadAttributes(element);
				foreach (XElement callout in element.Elements("topic"))
					relationship.Callouts.New("").Load(callout);
				document.Rels.Add(relationship);
			}
			return document;
		}
	}

	public class Topics : Items<Topic>, I.ITopics
	{
		readonly Document _document;
		readonly Topic _parent;
		readonly Relationship _owner;

		public Topics(Document document, Topic parent, Relationship owner)
		{
			_document = document;
			_parent = parent;
			_owner = owner;
		}

		public I.Topic this[int index] => L[index - 1];

		/// <summary>
		/// pTemplateFile is ignored, so the new subtopic always starts with empty text and no
		/// template formatting.
		/// </summary>
		public I.Topic Add(string pTemplateFile = "") => New("");

		public Topic New(string text) => Add(new Topic(_document, _parent, _owner) { Text = text });
	}

	// A topic is also its own title, business topic, data container and custom properties
	public class Topic : Obj, I.Topic, I.Title, I.BusinessTopic, I.DataContainer, I.CustomProperties
	{
		public readonly Document Doc;
		public readonly Topic Parent;
		public readonly Relationship Owner;
		public readonly Topics Subs;
		public readonly List<string> Strips = new List<string>();
		public readonly CustomPropertyCollection Props = new CustomPropertyCollection();
		string _typeUri = "";

		public Topic(Document document, Topic parent, Relationship owner)
		{
			Doc = document;
			Parent = parent;
			Owner = owner;
			Subs = new Topics(document, this, null);
		}

		public I.MmDocumentObjectType Type => I.MmDocumentObjectType.mmDocumentObjectTypeTopic;
		public string Text { get; set; } = "";
		public bool ReadOnly { get; set; }
		public I.Title Title => this;
		public I.Topic ParentTopic => Parent;
		public I.ITopics AllSubTopics => Subs;
		public I.IRelationships AllRelationships => new Relationships(this);
		public I.BusinessTopic BusinessTopic => this;
		public I.DataContainer DataContainer => this;
		public I.CustomProperties CustomProperties => this;
		public I.CustomPropertyCollection CustomPropertyCollection => Props;
		public bool Visible { get; set; } = true;
		public string BusinessTypeVariationUri { get; set; } = "";

		public string BusinessTypeUri
		{
			get => _typeUri;
			set
			{
				_typeUri = value ?? "";
				if (_typeUri == "")
				{
					BusinessTypeVariationUri = "";
					Props.L.Clear();
					return;
				}
				BusinessType type = Doc.App.Types.Find(_typeUri);
				if (type == null)
					return;
				List<CustomProperty> properties = type.Defs.L.Select(d => new CustomProperty(d.Uri, d.Name, d.Basic, d.FormatType, Props.L.Find(p => p.Uri == d.Uri)?.Value)).ToList();
				Props.L.Clear();
				Props.L.AddRange(properties);
				type.OnBusinessTopicAdded(Doc, this);
			}
		}

		public void Refresh() => Doc.App.Types.Find(_typeUri)?.OnRefresh(Doc, this);

		public object GetCustomPropertyValue(string pUri) => Props.L.Find(p => p.Uri == pUri)?.Value;

		public void SetCustomPropertyValue(string pUri, object pValue)
		{
			CustomProperty property = Props.L.Find(p => p.Uri == pUri);
			if (property == null)
				Props.Add(new CustomProperty(pUri, pUri, false, I.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeText, pValue));
			else
				property.Value = pValue;
		}

		public I.Topic AddSubTopic(string pText) => Subs.New(pText);

		public void AddControlStripType(string pUri)
		{
			if (!Strips.Contains(pUri))
				Strips.Add(pUri);
		}

		public void RemoveControlStripType(string pUri) => Strips.Remove(pUri);
		public bool ContainsControlStripType(string pUri) => Strips.Contains(pUri);

		/// <summary>
		/// The body is empty, so nothing scrolls, whereas MindManager moves the map view to centre
		/// this topic.
		/// </summary>
		public void CenterInView()
		{
		}

		// This topic and all its descendants, depth first
		public List<Topic> All()
		{
			List<Topic> all = new List<Topic> { this };
			foreach (Topic topic in Subs.L)
				all.AddRange(topic.All());
			return all;
		}

		public void Delete()
		{
			if (Parent != null)
				Parent.Subs.L.Remove(this);
			else
				Owner?.Callouts.L.Remove(this);
			List<Topic> all = All();
			Doc.Rels.RemoveAll(r => all.Contains(r.From) || all.Contains(r.To));
			Doc.Sel.L.RemoveAll(all.Contains);
		}

		public XElement Save() => new XElement("topic", new XAttribute("guid", Guid), new XAttribute("text", Text), new XAttribute("readOnly", ReadOnly),
			new XAttribute("type", _typeUri), new XAttribute("variation", BusinessTypeVariationUri),
			Strips.Select(s => new XElement("strip", new XAttribute("uri", s))),
			Props.L.Select(p => new XElement("property", new XAttribute("uri", p.Uri), new XAttribute("name", p.Name), new XAttribute("format", p.FormatType),
				new XAttribute("basic", p.Basic), p.Value == null ? null : new XAttribute("value", System.Convert.ToString(p.Value, CultureInfo.InvariantCulture)))),
			SaveAttributes(), Subs.L.Select(t => t.Save()));

		public Topic Load(XElement element)
		{
			Guid = (string)element.Attribute("guid");
			Text = (string)element.Attribute("text");
			ReadOnly = (bool)element.Attribute("readOnly");
			_typeUri = (string)element.Attribute("type");
			BusinessTypeVariationUri = (string)element.Attribute("variation");
			Strips.AddRange(element.Elements("strip").Select(s => (string)s.Attribute("uri")));
			foreach (XElement p in element.Elements("property"))
			{
				I.MmCustomPropertyFormatType format = (I.MmCustomPropertyFormatType)System.Enum.Parse(typeof(I.MmCustomPropertyFormatType), (string)p.Attribute("format"));
				string value = (string)p.Attribute("value");
				Props.Add(new CustomProperty((string)p.Attribute("uri"), (string)p.Attribute("name"), (bool)p.Attribute("basic"), format, value == null ? null : CustomProperty.Typed(value, format)));
			}
			LoadAttributes(element);
			foreach (XElement child in element.Elements("topic"))
				Subs.New("").Load(child);
			return this;
		}
	}

	public class Relationship : Obj, I.Relationship
	{
		public readonly Topic From, To;
		public readonly Topics Callouts;

		public Relationship(Topic from, Topic to)
		{
			From = from;
			To = to;
			Callouts = new Topics(from.Doc, null, this);
		}

		public I.MmDocumentObjectType Type => I.MmDocumentObjectType.mmDocumentObjectTypeRelationship;
		public I.DocumentObject ConnectedObject1 => From;
		public I.DocumentObject ConnectedObject2 => To;
		public I.ITopics AllCalloutTopics => Callouts;
	}

	// The relationships touching one topic
	public class Relationships : I.IRelationships
	{
		readonly Topic _topic;

		public Relationships(Topic topic)
		{
			_topic = topic;
		}

		public System.Collections.IEnumerator GetEnumerator() => _topic.Doc.Rels.FindAll(r => r.From == _topic || r.To == _topic).GetEnumerator();

		public I.Relationship AddToTopic(I.Topic pTopic, string pCalloutText = "")
		{
			Relationship relationship = new Relationship(_topic, (Topic)pTopic);
			if (!string.IsNullOrEmpty(pCalloutText))
				relationship.Callouts.New(pCalloutText);
			_topic.Doc.Rels.Add(relationship);
			return relationship;
		}
	}
}
