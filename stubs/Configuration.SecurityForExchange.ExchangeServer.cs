// Stand-in for the maker's Configuration.SecurityForExchange.ExchangeServer (not available here): the subset interfaces, served by the configuration's property bag.
using Common.ActiveDirectoryProviders;
using Common.Dag;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.SubsetTraits;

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
    public class ExchangeServerEnvironment : global::Configuration.SecurityForExchange.ExchangeServer.IExchangeServerEnvironment
    {
        public ExchangeServerEnvironment(IDagClusterWatcher dagClusterWatcher)
        {
        }
    }

    public class ExchangeStoragesSettingsStorageForVirtualServerOrStandalone
    {
        public ExchangeStoragesSettingsStorageForVirtualServerOrStandalone(ExchangeStoragesSettingsStorageBaseParameters exchangeStoragesSettingsStorageBaseParameters)
        {
        }
    }

    public class ServerInProfileSaveProtectorConfigurationManagerWrapper : global::Enterprise.Configuration.ConfigurationManagerDecorator
    {
        public ServerInProfileSaveProtectorConfigurationManagerWrapper(global::Enterprise.Configuration.IConfigurationManager cachingConfigurationManager, ISubsetDescriptionProvider subsetDescriptionProvider, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, ServerProfileStatusProvider serverProfileStatusProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
            : base(cachingConfigurationManager)
        {
        }
    }
}
