using Enterprise.Common.Logging;
using Enterprise.Ksc.Integration.Events;
using Renvilia.Ksc.Integration.Interfaces;

namespace Renvilia.Ksc.Integration.Events
{
	/// <summary>Notifies KSC of the product's events through the KSC events provider (the KSC server is not here: it keeps its event settings factory).</summary>
	public sealed class RenviliaProductSpecificKscEventsNotifier : IRenviliaProductSpecificKscEventsNotifier
	{
		public RenviliaProductSpecificKscEventsNotifier(KscEventsProvider kscEventsProvider, RenviliaKscEventSettingsFactory kscEventSettingsFactory)
		{
			KscEventSettingsFactory = kscEventSettingsFactory;
		}

		/// <summary>
		/// The setter lets the factory given to the constructor be replaced later; the interface
		/// fixes its type to the product's factory.
		/// </summary>
		public RenviliaKscEventSettingsFactory KscEventSettingsFactory { get; set; }
	}
}
