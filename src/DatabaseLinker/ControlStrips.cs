/*
 * Registers six MindManager control strip types, each with a tooltip and an icon under the system
 * directory, when an instance is built, and unregisters them in reverse order on Dispose. The
 * static helpers work on topics and on the registry of Component.application without needing an
 * instance: they add or remove one strip type, clear all six fixed types, or register and
 * unregister extra strip types. Those extra types all share one icon and one tooltip.
 */
using System;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
	internal class ControlStrips : IDisposable
	{
		/// <summary>
		/// The registry is read from this application once in the constructor and reused for every
		/// register and unregister call this instance makes.
		/// </summary>
		private readonly Application _application;
		private ControlStripTypeRegistry _registry;
		/// <summary>
		/// The six registered types are kept so Dispose can hand each one to
		/// Elnerex.Utility.Release after its URI is unregistered.
		/// </summary>
		private ControlStripType _relationNone;
		private ControlStripType _relationStrong;
		private ControlStripType _relationPotential;
		private ControlStripType _configurationHiddenTable;
		private ControlStripType _configurationBasicProperty;
		private ControlStripType _configurationTopicText;

		public ControlStrips(Application application)
		{
			_application = application;
			_registry = _application.ControlStripTypeRegistry;
			// Registration happens as part of construction, so a failing RegisterControlStripType
			// call surfaces as an exception from the constructor.
			Initialize();
		}


		private void Initialize()
		{
			// ControlStrip RelationNone
			this._relationNone = this._registry.RegisterControlStripType(DatabaseLinker.UriControlStripRelationNone, this._application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathControlStripRelationNone, true);
			this._relationNone.FriendlyName = Properties.Resources.ControlStripRelationNoneToolTip;

			// ControlStrip RelationStrong
			this._relationStrong = this._registry.RegisterControlStripType(DatabaseLinker.UriControlStripRelationStrong, this._application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathControlStripRelationStrong, true);
			this._relationStrong.FriendlyName = Properties.Resources.ControlStripRelationStrongToolTip;

			// ControlStrip RelationPotential
			this._relationPotential = this._registry.RegisterControlStripType(DatabaseLinker.UriControlStripRelationPotential, this._application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathControlStripRelationPotential, true);
			this._relationPotential.FriendlyName = Properties.Resources.ControlStripRelationPotentialToolTip;

			// ControlStrip HiddenTable
			this._configurationHiddenTable = this._registry.RegisterControlStripType(DatabaseLinker.UriControlStripConfigurationTable, this._application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathControlStripConfigurationHiddenTable, true);
			this._configurationHiddenTable.FriendlyName = Properties.Resources.ControlStripConfigurationHiddenTableToolTip;

			// ControlStrip BasicProperty
			this._configurationBasicProperty = this._registry.RegisterControlStripType(DatabaseLinker.UriControlStripConfigurationBasic, this._application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathControlStripConfigurationBasicProperty, true);
			this._configurationBasicProperty.FriendlyName = Properties.Resources.ControlStripConfigurationBasicPropertyToolTip;

			// ControlStrip TopicText
			this._configurationTopicText = this._registry.RegisterControlStripType(DatabaseLinker.UriControlStripConfigurationTopic, this._application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathControlStripConfigurationTopicText, true);
			this._configurationTopicText.FriendlyName = Properties.Resources.ControlStripConfigurationTopicTextToolTip;
		}


		// Remove all control strips from the supplied topic
		public static void RemoveAllControlStrips(Topic topic)
		{
			// Each type is tested before removal, so a topic carrying none of the six strips is
			// left unchanged; unlike RemoveControlStrip, exceptions from these calls are not
			// caught here.
			if (topic.ContainsControlStripType(DatabaseLinker.UriControlStripRelationNone))
			{
				topic.RemoveControlStripType(DatabaseLinker.UriControlStripRelationNone);
			}

			if (topic.ContainsControlStripType(DatabaseLinker.UriControlStripRelationPotential))
			{
				topic.RemoveControlStripType(DatabaseLinker.UriControlStripRelationPotential);
			}

			if (topic.ContainsControlStripType(DatabaseLinker.UriControlStripRelationStrong))
			{
				topic.RemoveControlStripType(DatabaseLinker.UriControlStripRelationStrong);
			}

			if (topic.ContainsControlStripType(DatabaseLinker.UriControlStripConfigurationTable))
			{
				topic.RemoveControlStripType(DatabaseLinker.UriControlStripConfigurationTable);
			}

			if (topic.ContainsControlStripType(DatabaseLinker.UriControlStripConfigurationBasic))
			{
				topic.RemoveControlStripType(DatabaseLinker.UriControlStripConfigurationBasic);
			}

			if (topic.ContainsControlStripType(DatabaseLinker.UriControlStripConfigurationTopic))
			{
				topic.RemoveControlStripType(DatabaseLinker.UriControlStripConfigurationTopic);
			}
		}


		// Remove a control strip from a specific topic
		public static void RemoveControlStrip(Topic topic, string controlStripUri)
		{
			// The presence check means removing a strip the topic lacks does nothing, and any
			// failure during removal is swallowed.
			if (topic.ContainsControlStripType(controlStripUri))
			{
				try
				{
					topic.RemoveControlStripType(controlStripUri);
				}
				catch
				{
					// Do nothing
				}
			}
		}

		// Unregister control strip in mindmanager
		public static void UnregisterControlStrip(string controlStripUri)
		{
			try
			{
				// Goes through the registry of Component.application rather than an instance
				// field, so it works for strip types registered by RegisterControlStrip.
				Component.application.ControlStripTypeRegistry.UnRegisterControlStripType(controlStripUri);
			}
			catch
			{
				// Do nothing
			}
		}


		// Register control strip in mindmanager
		public static ControlStripType RegisterControlStrip(string controlStripUri)
		{
			ControlStripType controlStrip = null;
			try
			{
				// Registers with false as the last argument, where Initialize passes true, and
				// points every such strip at the same icon path.
				controlStrip = Component.application.ControlStripTypeRegistry.RegisterControlStripType(controlStripUri, Component.application.GetPath(MmDirectory.mmDirectorySystem) + DatabaseLinker.ImagePathControlStripRelation, false);
				controlStrip.FriendlyName = Properties.Resources.ControlStripExporeRelationsToolTip;
				// Clicking a strip of this type opens a context menu.
				controlStrip.ShowContextMenuOnClick = true;
			}
			catch
			{
				// Do nothing
			}
			// Null when registration or any of the property settings threw, so callers must check
			// the result.
			return controlStrip;
		}


		// Add a control trip to a spcecifc topic
		public static void AddControlStrip(Topic topic, string controlStripUri)
		{
			// Skips topics that already carry the strip, so calling this twice adds it only once.
			if (!topic.ContainsControlStripType(controlStripUri))
			{
				try
				{
					topic.AddControlStripType(controlStripUri);
				}
				catch
				{
					// Do nothing
				}
			}
		}


		/// <summary>
		/// Set after the first Dispose so a second call skips unregistering and releasing fields
		/// that are already null.
		/// </summary>
		private bool disposed;
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			// Cleanup runs only for an explicit Dispose and only once; the flag is set on every
			// path, including when disposing is false.
			if (!this.disposed && disposing)
			{
				// Each type is unregistered by URI before its object is released and the field
				// cleared, in the reverse of the order Initialize registered them.
				this._registry.UnRegisterControlStripType(DatabaseLinker.UriControlStripConfigurationTopic);
				Elnerex.Utility.Release(this._configurationTopicText);
				this._configurationTopicText = null;
				
				this._registry.UnRegisterControlStripType(DatabaseLinker.UriControlStripConfigurationBasic);
				Elnerex.Utility.Release(this._configurationBasicProperty);
				this._configurationBasicProperty = null;
				
				this._registry.UnRegisterControlStripType(DatabaseLinker.UriControlStripConfigurationTable);
				Elnerex.Utility.Release(this._configurationHiddenTable);
				this._configurationHiddenTable = null;
				
				this._registry.UnRegisterControlStripType(DatabaseLinker.UriControlStripRelationPotential);
				Elnerex.Utility.Release(this._relationPotential);
				this._relationPotential = null;
				
				this._registry.UnRegisterControlStripType(DatabaseLinker.UriControlStripRelationStrong);
				Elnerex.Utility.Release(this._relationStrong);
				this._relationStrong = null;

				this._registry.UnRegisterControlStripType(DatabaseLinker.UriControlStripRelationNone);
				Elnerex.Utility.Release(this._relationNone);
				this._relationNone = null;
				
				// The registry is released last, because every unregister call above still uses
				// it.
				Elnerex.Utility.Release(this._registry);
				this._registry = null;
			}
			this.disposed = true;
		}
	}
}
