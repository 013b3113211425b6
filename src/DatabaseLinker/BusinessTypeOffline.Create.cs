/*
 * Builds an offline business type whose URI ends in a hash of the topic's custom property set, so
 * topics with the same properties and basic flags share one registered type. The tooltip and
 * attributes are set only when this call created the type.
 */
using System;

using Elnerex;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
	partial class BusinessTypeOffline
	{
		public void CreateBusinessType(Topic topic)
		{
			string hash = string.Empty;

			// Example: properties A (basic) then B give "A/Basic/B/". Collection order matters, so
			// the same set in another order hashes differently.
			foreach (CustomProperty customProperty in topic.DataContainer.CustomProperties.CustomPropertyCollection)
				hash += customProperty.Uri + (customProperty.Basic ? "/Basic/" : "/");

			RegisterBusinessType(DatabaseLinker.UriBusinessTypeOffline + "." + Utility.CreateHash(hash), topic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeConnectionUri), _application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathBusinessTypeOffline);

			if (_isCreated)
			{
				_businessType.ToolTip = Properties.Resources.BusinessTypeOfflineToolTip;
				AddAttributes(topic);
			}
		}

		protected override void AddEventHandlers()
		{
			base.AddEventHandlers();
			// The base handlers are attached first; this adds the offline-only event.
			_customPropertiesDefinition.CanShowBasicOrAllProperties += new ICustomPropertiesDefinitionEvents_CanShowBasicOrAllPropertiesEventHandler(_customPropertiesDefinition_CanShowBasicOrAllProperties);
		}
	}
}
