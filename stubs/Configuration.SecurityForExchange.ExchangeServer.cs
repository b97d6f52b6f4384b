// Stand-in for the maker's Configuration.SecurityForExchange.ExchangeServer (not available here): the subset interfaces, served by the configuration's property bag.
namespace Configuration.SecurityForExchange.ExchangeServer
{
    public interface IServerProductInstallation3
    {
        string ServerIdentifier { get; set; }
    }

    public interface IExchangeMailboxCountSubset
    {
        int Count { get; set; }

        bool IsValid { get; set; }
    }
}

namespace Configuration.SecurityForExchange.ExchangeServer
{
    public interface IExchangeServerEnvironment
    {
    }
}

namespace Configuration.SecurityForExchange.ExchangeServer
{
    public class ExchangeServerEnvironment
    {
    }

    public class ExchangeStoragesSettingsStorageForVirtualServerOrStandalone
    {
    }

    public class ServerInProfileSaveProtectorConfigurationManagerWrapper
    {
    }
}
