using System;
using System.Windows.Forms;

using Elnerex;

namespace DatabaseLinker
{
	partial class BusinessTypeOffline
		: BusinessType, IDisposable
	{
		/// <summary>
		/// Builds the type for topics whose row is no longer found; on addition, properties are
		/// filled from stored data and every control strip is removed.
		/// </summary>
		public BusinessTypeOffline() { }

		public BusinessTypeOffline(Elnerex.MindManager.Interop.Topic topic)
		{
			CreateBusinessType(topic);
		}

		protected override void _businessType_BusinessTopicAdded(Elnerex.MindManager.Interop.Document pDocument, Elnerex.MindManager.Interop.Topic pTopic)
		{
			SetAttributes(pTopic, Utility.GetTable(pTopic.GetAttributes(DatabaseLinker.Uri).GetAttributeValue(DatabaseLinker.AttributeData)));
			ControlStrips.RemoveAllControlStrips(pTopic);
		}

		private void _customPropertiesDefinition_CanShowBasicOrAllProperties(out bool pCanShowBasicOrAllProperties)
		{
			pCanShowBasicOrAllProperties = true;
		}
	}
}
