/*
 * Shows a row of buttons above a configuration map. Three buttons toggle a marker attribute on the
 * selected topics of a matching configuration kind, one relates two column topics, and one saves.
 * Every map change runs through Start as a single transaction on the active document. The buttons
 * stay disabled until UpdateData applies _valid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Elnerex.MindManager.Interop;
using DatabaseLinker.Properties;
using Application = Elnerex.MindManager.Interop.Application;

namespace DatabaseLinker
{
	// Die Leiste über einer Konfigurationsmap: markiert die gewählten Topics und speichert die Konfiguration
	internal partial class DocumentBar : UserControl
	{
		private readonly Application _application;
		private readonly ConfigurationMap _configurationMap;
		/// <summary>
		/// When false, UpdateData disables every button.
		/// </summary>
		private readonly bool _valid;
		private readonly string _fileName;
		private readonly List<Button> _buttons;
		private readonly Button _relate;

		public DocumentBar(ConfigurationMap configurationMap, bool valid, string fileName)
		{
			_application = Component.application;
			_configurationMap = configurationMap;
			_valid = valid;
			_fileName = fileName;
			_buttons = new List<Button>();

			// The call order sets the left-to-right order of the buttons.
			AddButton(Resources.ControlStripConfigurationBasicPropertyToolTip, ToggleBasic);
			AddButton(Resources.ControlStripConfigurationTopicTextToolTip, ToggleTitle);
			AddButton(Resources.ControlStripConfigurationHiddenTableToolTip, ToggleHidden);
			_relate = AddButton(Resources.DocumentBarRelate, Relate);
			AddButton(Resources.DocumentBarSave, Save);
		}

		public void UpdateData()
		{
			foreach (Button button in _buttons)
			{
				button.Enabled = _valid;
			}
			// Relate also needs the registry key that allows editing relations.
			_relate.Enabled = _valid && Elnerex.Utility.GetKey(DatabaseLinker.RegistryAllowEditRelations);
		}

		internal void ToggleBasic()
		{
			Toggle(DatabaseLinker.UriConfigurationColumn, DatabaseLinker.AttributeColumnBasic, DatabaseLinker.UriControlStripConfigurationBasic);
		}

		internal void ToggleTitle()
		{
			Toggle(DatabaseLinker.UriConfigurationColumn, DatabaseLinker.AttributeColumnText, DatabaseLinker.UriControlStripConfigurationTopic);
		}

		internal void ToggleHidden()
		{
			Toggle(DatabaseLinker.UriConfigurationTable, DatabaseLinker.AttributeTableHidden, DatabaseLinker.UriControlStripConfigurationTable);
		}

		// Verbindet die zwei gewählten Spalten: die zuerst gewählte ist der Primärschlüssel
		internal void Relate()
		{
			Start(delegate(Document pDocument)
			{
				List<Topic> topics = GetSelectedTopics(pDocument, DatabaseLinker.UriConfigurationColumn);
				// Anything other than exactly two selected column topics leaves the map unchanged.
				if (topics.Count != 2)
					return;

				// Example: column "CustomerId" under "Orders" and column "Id" under "Customers"
				// give "Orders: CustomerId -> Customers: Id".
				string name = string.Format("{0}: {1} -> {2}: {3}", topics[0].ParentTopic.Text, topics[0].Text, topics[1].ParentTopic.Text, topics[1].Text);
				Relationship relationship = topics[0].AllRelationships.AddToTopic(topics[1], name);
				// A callout carrying the name is added only when the relationship has none yet.
				if (relationship.AllCalloutTopics.Count == 0)
					relationship.AllCalloutTopics.Add(string.Empty).Text = name;
				// This attribute marks the relationship as a configuration relation.
				relationship.GetAttributes(DatabaseLinker.Uri).SetAttributeValue(DatabaseLinker.AttributeUri, DatabaseLinker.UriConfigurationRelation);
			});
		}

		internal void Save()
		{
			// The configuration is stored into the map first, and then the active document is
			// saved under _fileName.
			_configurationMap.SaveConfigurationMap();
			_application.ActiveDocument.SaveAs(_fileName, false);
		}

		private Button AddButton(string text, Action action)
		{
			Button button = new Button();
			button.Text = text;
			button.AutoSize = true;
			button.Enabled = false;
			// Each button starts at the right edge of the previous one; the first starts at 0.
			button.Left = _buttons.Count == 0 ? 0 : _buttons[_buttons.Count - 1].Right;
			button.Click += delegate { action(); };
			Controls.Add(button);
			_buttons.Add(button);
			return button;
		}

		/// <summary>
		/// The attribute's presence is the toggle state, with "True" as its value, and the control
		/// strip follows it. Each selected topic flips on its own, so a mixed selection stays
		/// mixed, with every state reversed.
		/// </summary>
		private void Toggle(string uri, string attribute, string controlStrip)
		{
			Start(delegate(Document pDocument)
			{
				foreach (Topic topic in GetSelectedTopics(pDocument, uri))
				{
					CustomAttributes attributes = topic.GetAttributes(DatabaseLinker.Uri);
					if (attributes.HasAttribute(attribute))
					{
						attributes.DeleteAttribute(attribute);
						ControlStrips.RemoveControlStrip(topic, controlStrip);
					}
					else
					{
						attributes.SetAttributeValue(attribute, true.ToString());
						ControlStrips.AddControlStrip(topic, controlStrip);
					}
				}
			});
		}

		private static List<Topic> GetSelectedTopics(Document document, string uri)
		{
			List<Topic> topics = new List<Topic>();
			foreach (object item in document.Selection)
			{
				Topic topic = item as Topic;
				// Selection items that are not topics are skipped, and so are topics whose
				// AttributeUri differs from uri.
				if (topic != null && topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeUri) == uri)
					topics.Add(topic);
			}
			return topics;
		}

		/// <summary>
		/// The handler runs during Start, and the transaction is released right after.
		/// </summary>
		private void Start(ITransactionEvents_ExecuteEventHandler execute)
		{
			Transaction transaction = _application.ActiveDocument.NewTransaction(DatabaseLinker.DialogTitle);
			transaction.Execute += execute;
			transaction.Start();
			Elnerex.Utility.Release(transaction);
		}
	}
}
