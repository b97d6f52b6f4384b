// Stand-in for the maker's Configuration.SecurityForExchange.ExchangeWebServices (not available here): plain.
using BusinessRules.Antivirus.EwsBackgroundScanning;
using Common.ActiveDirectory;
using Common.Logging;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Configuration;

namespace Configuration.SecurityForExchange.ExchangeWebServices
{
    public class EwsServiceAddressProvider
    {
        public EwsServiceAddressProvider(ExchangeWebServiceListProvider exchangeWebServiceListProvider, IConfigurationManager configurationManager, IComponentLogger<EwsScanningLoggerEvent> componentLogger, IResourceProvider resourceProvider)
        {
        }
    }

    public class ExchangeWebServiceListProvider
    {
        public ExchangeWebServiceListProvider(IComponentLogger<ConsoleLogEvents> componentLogger, DirectoryEntryFactory directoryEntryFactory, ActiveDirectoryPartitionResolver activeDirectoryPartitionResolver)
        {
        }
    }

    public class ExchangeWebServiceListProviderStub
    {
    }

    public class ExchangeWebServicesSubsetStorage : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public ExchangeWebServicesSubsetStorage(ExchangeWebServiceListProvider exchangeWebServiceListProvider, SubsetTypeManager subsetTypeManager)
        {
        }
    }

    public interface IExchangeWebServiceListProvider
    {
    }
}
