// Stand-in for the maker's Configuration.SecurityForExchange.ExchangeWebServices (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Configuration;

namespace Configuration.SecurityForExchange.ExchangeWebServices
{
    public class EwsServiceAddressProvider
    {
        public EwsServiceAddressProvider(global::Configuration.SecurityForExchange.ExchangeWebServices.IExchangeWebServiceListProvider exchangeWebServiceListProvider, IConfigurationManager configurationManager, global::Enterprise.Common.Logging.IComponentLogger componentLogger, IResourceProvider resourceProvider)
        {
        }
    }

    public class ExchangeWebServiceListProvider : global::Configuration.SecurityForExchange.ExchangeWebServices.IExchangeWebServiceListProvider
    {
        public ExchangeWebServiceListProvider(global::Enterprise.Common.Logging.IComponentLogger componentLogger, global::Common.ActiveDirectoryConfigurationStorage.IDirectoryEntryFactory directoryEntryFactory, global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectoryPartitionResolver activeDirectoryPartitionResolver)
        {
        }
    }

    public class ExchangeWebServiceListProviderStub : IExchangeWebServiceListProvider
    {
    }

    public class ExchangeWebServicesSubsetStorage : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public ExchangeWebServicesSubsetStorage(global::Configuration.SecurityForExchange.ExchangeWebServices.IExchangeWebServiceListProvider exchangeWebServiceListProvider, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
        {
        }
    }

    public interface IExchangeWebServiceListProvider
    {
    }
}
