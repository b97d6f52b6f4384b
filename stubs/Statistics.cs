// Stand-in for the maker's Statistics (not available here): plain.
using System;
using Common.Services;
using Common.ShutdownStatus;
using Common.Statistics;
using Enterprise.Common;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;

namespace Statistics
{
    public class AggregatedStatisticsFetcher : global::Common.Statistics.IAggregatedStatisticsFetcher
    {
        public AggregatedStatisticsFetcher(StatisticsMerger statisticsMerger, IProviderFactory providerFactory, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, ShutdownStatusManager shutdownStatusManager)
        {
        }
    }

    public class AntispamStatisticsFetcher
    {
        public AntispamStatisticsFetcher(ComponentStatisticsFetcherParameters componentStatisticsFetcherParameters)
        {
        }
    }

    public class AntivirusStatisticsFetcher
    {
        public AntivirusStatisticsFetcher(ComponentStatisticsFetcherParameters componentStatisticsFetcherParameters, object mailboxAntivirus)
        {
            Parameters = componentStatisticsFetcherParameters;
        }

        public ComponentStatisticsFetcherParameters Parameters { get; }
    }

    public class CyclingDeadlinedDaemon
    {
        public CyclingDeadlinedDaemon(IDelayedJobExecuter delayedJobExecuter, Func<object, object, object> value1, Func<TimeSpan> value2, TimeSpan zero, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }

    public class FailureStatisticsFilter
    {
    }

    public interface IExchangeServerRawStatistics
    {
    }

    public interface IOrderedLoaderController<T>
    {
    }

    public class Job
    {
    }

    public class LimitedQueue<T>
    {
        public LimitedQueue(int v)
        {
        }
    }

    public class NextTimeCalculatorFactory
    {
        public NextTimeCalculatorFactory(ICurrentTimeProvider currentTimeProvider)
        {
        }
    }

    public class ProductSettingsZufStatisticSender
    {
        public ProductSettingsZufStatisticSender(object value1, object value2, ServiceSideFailureStatisticsSender serviceSideFailureStatisticsSender, IDelayedJobExecuter delayedJobExecuter)
        {
        }
    }

    public class ProductSettingsZufStatisticsProvider
    {
        public ProductSettingsZufStatisticsProvider(IProcessServiceInstanceController processServiceInstanceController1, IProcessServiceInstanceController processServiceInstanceController2, IProcessServiceInstanceController processServiceInstanceController3)
        {
        }

        public object AntiphishingSettings { get; set; }
        public object AntispamGeneralSettings { get; set; }
        public object TransportAntivirusSettings { get; set; }
        public object VsapiSettings { get; set; }
        public object AttachmentFilteringSettings { get; set; }
        public object EmailWhitelistSettings { get; set; }
        public object VsapiBackgroundScanningScheduleSettings { get; set; }
        public object BasesDistributionSettings { get; set; }
    }

    public class StatisticsMerger
    {
    }

    public class StubActionAsync
    {
    }
}

namespace Statistics
{
    public sealed class OrderedLoaderController<T> : IOrderedLoaderController<T>
    {
    }
}
