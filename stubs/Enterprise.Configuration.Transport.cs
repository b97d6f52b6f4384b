// Stand-in for the maker's Enterprise.Configuration.Transport (not available here): plain; the settings service contract and the adapter that serves it from a settings transport.
namespace Enterprise.Configuration.Transport
{
    public interface ISettingsService
    {
    }

    public interface ISettingsTransport
    {
    }

    public class SettingsTransportAdapter : ISettingsService
    {
        public SettingsTransportAdapter(ISettingsTransport adapted)
        {
        }
    }
}

namespace Enterprise.Configuration.Transport
{
    public class SettingsTransport
    {
    }

    public class SettingsTransportSecurityWrapper
    {
    }

    public class SubsetSizeRestrictingSettingsTransportWrapper
    {
    }
}
