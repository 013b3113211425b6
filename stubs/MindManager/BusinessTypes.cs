// Stand-in for MindManager: business types, their property definitions and the topics' custom properties
using System;
using System.Globalization;
using I = Elnerex.MindManager.Interop;

namespace MindManager
{
	public class BusinessTypeRegistry : Items<BusinessType>, I.BusinessTypeRegistry
	{
		public BusinessType Find(string uri) => L.Find(t => t.Uri == uri);

		public I.BusinessType AddBusinessType(string pUri, string pImagePath)
		{
			if (Find(pUri) != null)
				throw new InvalidOperationException("Business type already registered: " + pUri);
			return Add(new BusinessType(pUri));
		}

		public void RemoveBusinessType(string pUri) => L.RemoveAll(t => t.Uri == pUri);
	}

	// A business type is also its own data container and custom properties definition
	public class BusinessType : I.BusinessType, I.DataContainerDefinition, I.CustomPropertiesDefinition
	{
		public readonly Controls Menu = new Controls();
		public readonly CustomPropertyDefinitionCollection Defs = new CustomPropertyDefinitionCollection();

		public BusinessType(string uri)
		{
			Uri = uri;
		}

		public string Uri { get; }
		public string ToolTip { get; set; } = "";
		public int DisableUiMask { get; set; }
		public I.BusinessTypeVariations Variations { get; } = new BusinessTypeVariations();
		public I.Controls ContextMenu => Menu;
		public I.DataContainerDefinition DataContainerDefinition => this;
		public I.CustomPropertiesDefinition CustomPropertiesDefinition => this;
		public I.CustomPropertyDefinitionCollection CustomPropertyDefinitionCollection => Defs;

		public event I.IBusinessTypeEvents_BusinessTopicAddedEventHandler BusinessTopicAdded;
		public event I.IBusinessTypeEvents_RefreshEventHandler Refresh;
		public event I.IDataContainerDefinitionEvents_StartEditorEventHandler StartEditor;
		public event I.IDataContainerDefinitionEvents_SubmitEditorEventHandler SubmitEditor;
		public event I.ICustomPropertiesDefinitionEvents_CanDefinePropertiesEventHandler CanDefineProperties;
		public event I.ICustomPropertiesDefinitionEvents_CanShowBasicOrAllPropertiesEventHandler CanShowBasicOrAllProperties;

		public void OnBusinessTopicAdded(Document document, Topic topic) => BusinessTopicAdded?.Invoke(document, topic);
		public void OnRefresh(Document document, Topic topic) => Refresh?.Invoke(document, topic);
		public void OnSubmitEditor(Topic topic) => SubmitEditor?.Invoke(topic);

		// Returns true when the editor is cancelled
		public bool OnStartEditor(Topic topic)
		{
			bool cancel = false;
			StartEditor?.Invoke(topic, out cancel);
			return cancel;
		}

		public bool OnCanDefineProperties()
		{
			bool can = true;
			CanDefineProperties?.Invoke(out can);
			return can;
		}

		public bool OnCanShowBasicOrAllProperties()
		{
			bool can = false;
			CanShowBasicOrAllProperties?.Invoke(out can);
			return can;
		}
	}

	public class BusinessTypeVariations : Items<BusinessTypeVariation>, I.BusinessTypeVariations
	{
		/// <summary>
		/// Both arguments are ignored, so a variation here carries neither a uri nor an image,
		/// whereas MindManager registers the variation under pUri.
		/// </summary>
		public I.BusinessTypeVariation AddVariation(string pUri, string pImagePath) => Add(new BusinessTypeVariation());
	}

	public class BusinessTypeVariation : I.BusinessTypeVariation
	{
		public string ToolTip { get; set; } = "";
	}

	public class CustomPropertyDefinitionCollection : Items<CustomPropertyDefinition>, I.CustomPropertyDefinitionCollection
	{
		public I.CustomPropertyDefinition AddCustomPropertyDefinition(string pUri, string pName) => Add(new CustomPropertyDefinition { Uri = pUri, Name = pName });
	}

	// A definition is also its own format
	public class CustomPropertyDefinition : I.CustomPropertyDefinition, I.CustomPropertyFormatDefinition
	{
		public string Uri { get; set; }
		public string Name { get; set; }
		public bool Basic { get; set; }
		public I.MmCustomPropertyFormatType FormatType { get; set; } = I.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeText;
		public I.CustomPropertyFormatDefinition Format => this;
	}

	public class CustomPropertyCollection : Items<CustomProperty>, I.CustomPropertyCollection
	{
	}

	// A property of a topic keeps name, format and basic flag of its definition (a map file restores them without the type)
	public class CustomProperty : I.CustomProperty, I.CustomPropertyFormatDefinition
	{
		public CustomProperty(string uri, string name, bool basic, I.MmCustomPropertyFormatType format, object value)
		{
			Uri = uri;
			Name = name ?? uri;
			Basic = basic;
			FormatType = format;
			Value = value;
		}

		public string Uri { get; }
		public string Name { get; }
		public string CustomPropertyName => Name;
		public object Value { get; set; }
		public bool Basic { get; }
		public I.MmCustomPropertyFormatType FormatType { get; set; }
		public I.CustomPropertyFormatDefinition CustomPropertyFormat => this;

		// Converts text to the value type of a format; an empty value stays empty text
		public static object Typed(string text, I.MmCustomPropertyFormatType format)
		{
			if (text.Length == 0)
				return text;
			switch (format)
			{
				case I.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeInteger:
					return int.Parse(text, CultureInfo.InvariantCulture);
				case I.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeReal:
					return double.Parse(text, CultureInfo.InvariantCulture);
				case I.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeBoolean:
					return bool.Parse(text);
				case I.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeDateAndTime:
				case I.MmCustomPropertyFormatType.mmCustomPropertyFormatTypeTime:
					return DateTime.Parse(text, CultureInfo.InvariantCulture);
				default:
					return text;
			}
		}
	}
}
