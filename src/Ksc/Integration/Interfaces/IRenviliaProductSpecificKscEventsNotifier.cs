using Enterprise.Common.Logging;
using Enterprise.Ksc.Integration.Interfaces;

namespace Renvilia.Ksc.Integration.Interfaces
{
	/// <summary>The product's notifier of KSC events, with the product's event settings factory.</summary>
	public interface IRenviliaProductSpecificKscEventsNotifier : IProductSpecificKscEventsNotifier<RenviliaKscEventSettingsFactory>
	{
	}
}
