// Stand-in for the maker's Updater.BusinessRules.SecurityForExchange (not available here): plain.
using BusinessRules.Antispam.Statistics;
using Common.Licensing;
using Configuration.SecurityForExchange.Updates;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Scanning;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Scheduling;

namespace Updater.BusinessRules.SecurityForExchange
{
    public interface IAntispamScannerSmokeTester
    {
    }
}

namespace Updater.BusinessRules.SecurityForExchange
{
    public class AntispamCompiler
    {
        public AntispamCompiler(IAntispamDataBaseCompiler antispamDataBaseCompiler, string v)
        {
        }
    }
}

namespace Updater.BusinessRules.SecurityForExchange
{
    public class PersistedBasesStatusUpdater<T> : global::Updater.BusinessRules.SecurityForExchange.IPersistedBasesStatusUpdater
    {
        public PersistedBasesStatusUpdater(PrefixingComponentLogger prefixingComponentLogger, ICurrentTimeProvider currentTimeProvider, IConfigurationManager configurationManager)
        {
        }
    }
}

namespace Updater.BusinessRules.SecurityForExchange
{
    public class AntiphishingScannerChecker : global::Common.Configuration.Diagnostics.IModuleChecker
    {
        public AntiphishingScannerChecker(IEngineStatusProvider engineStatusProvider, IResourceProvider resourceProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, object v)
        {
        }
    }

    public class BasesStatusUpdater<T> : global::Enterprise.Updater.Tasks.IUpdateStatusSubsetRefresher
    {
        public BasesStatusUpdater(IConfigurationManager configurationManager, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, BasesStatus basesStatus, IReadWriteGuard readWriteGuard, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
        {
        }

        public BasesStatusUpdater(IConfigurationManager configurationManager, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, BasesStatusWithUpdaterAggregator basesStatusWithUpdaterAggregator, IReadWriteGuard readWriteGuard, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
        {
        }

        public void UpdateBasesStatus()
        {
        }
    }

    public interface IPersistedBasesStatusUpdater
    {
    }

    public interface IUpdateStatus : global::Enterprise.Configuration.Subsets.Updates.IAntivirusUpdateStatusSubset
    {
    }

    public interface IUpdatedModulesInstaller
    {
    }

    public class UpdatedModulesInstallerAggregator : global::Enterprise.Updater.Tasks.Interfaces.UpdatedModulesInstaller
    {
        public UpdatedModulesInstallerAggregator(IUpdatedModulesInstaller[] updatedModulesInstallers)
        {
        }
    }
}

namespace Updater.BusinessRules.SecurityForExchange
{
    public static class UpdatingModulesProvider
    {
        public static object CreateProviderWithCryptoSsl64Module(object v1, string v2)
        {
            return default;
        }

        public static object CreateProviderWithCryptoSslModule(object v1, string v2)
        {
            return default;
        }
    }
}
