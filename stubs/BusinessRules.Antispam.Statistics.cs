// Stand-in for the maker's BusinessRules.Antispam.Statistics (not available here): plain.
using BusinessRules.Antispam.AddressMatching;
using BusinessRules.Antispam.ContentReputation;
using BusinessRules.Antispam.OnScanActions;
using BusinessRules.Scanning.Transport;
using Common.PerformanceCounters;
using Common.UserScanExclusion;
using Enterprise.Common.Localizing;
using Enterprise.ObjectStore;
using Enterprise.Scanning.Antispam;
using Enterprise.Statistics.Schema;
using InterceptorContext;

namespace BusinessRules.Antispam.Statistics
{
    public class AntispamCompilationArtifactsCheckingBasesSmokeTester : global::Enterprise.Updater.Tasks.UpdaterTransactions.IBasesSmokeTester
    {
        public AntispamCompilationArtifactsCheckingBasesSmokeTester(string v)
        {
        }
    }

    public enum AntispamCompilerEvents
    {
    }

    public class AntispamDeferredStatisticsComponentDataFactory
    {
        public AntispamDeferredStatisticsComponentDataFactory(string v)
        {
        }
    }

    public class AntispamProcessor
    {
        public AntispamProcessor(IAntispamScanner antispamScanner, BlacklistedAddressChecker blacklistedAddressChecker, IAntispamAfterScanProcessor antispamAfterScanProcessor, AntispamConfigurationProvider antispamConfigurationProvider, AntispamTransportScanningLogger antispamTransportScanningLogger, PerformanceCounterRepositoryWithVerdicts<KasStatus> performanceCounterRepositoryWithVerdicts, IObjectStore objectStore, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IResourceProvider resourceProvider, FilterActionReactiveLogger filterActionReactiveLogger, IContentReputationSwitcher contentReputationSwitcher)
        {
        }

        public event System.EventHandler MessageScanned;
    }

    public class AntispamStatisticsComponentDataFactory
    {
        public AntispamStatisticsComponentDataFactory(string v)
        {
        }
    }

    public class AntispamStatisticsWriter
    {
        public AntispamStatisticsWriter(LoggingComponentDataSink loggingComponentDataSink, AntispamStatisticsComponentDataFactory antispamStatisticsComponentDataFactory, AntispamDeferredStatisticsComponentDataFactory antispamDeferredStatisticsComponentDataFactory)
        {
        }
    }

    public interface IAntispamDataBaseCompiler
    {
    }

    public interface IAntispamWhitelistSettings2
    {
    }
}
