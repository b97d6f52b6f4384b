// Stand-in for the product's KSC integration contracts, Renvilia.Ksc.Integration.Interfaces (not available here; the KSC administration server is not rebuilt): plain.
namespace Renvilia.Ksc.Integration.Interfaces
{
    public interface IRenviliaProductSpecificKscEventsNotifier
    {
        global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory KscEventSettingsFactory { get; set; }
    }
}
