// Stand-in for the maker's Enterprise.Statistics.Core (not available here): plain.
using BusinessRules.Antispam.Antiphishing.PreprocessFilters;
using BusinessRules.Antispam.PreprocessFilters;
using BusinessRules.Antispam.Statistics;
using BusinessRules.Scanning;
using BusinessRules.Scanning.Transport;
using Common.PerformanceCounters;
using Common.UserScanExclusion;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Configuration;
using InterceptorContext;

namespace Enterprise.Statistics.Core
{
    public class AntispamMessageProcessorCore : global::Enterprise.Common.Services.ServiceProcessManagement.IMessageProcessor<InterceptorContext.IAntispamTransportMessage>
    {
        public AntispamMessageProcessorCore(TransportFallbackProcessor<IAntispamTransportMessage> transportFallbackProcessor, AntispamProcessor antispamProcessor, IAntiphishingProcessor antiphishingProcessor, HeaderWithSignatureBasedFilter<IAntispamTransportMessage> headerWithSignatureBasedFilter, IAntispamPreprocessFilter[] antispamPreprocessFilters, IHandler<IAntispamTransportMessage>[] handlers1, IHandler<IAntispamTransportMessage>[] handlers2, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IReactiveEventPublisher<MessageProcessorEvents> reactiveEventPublisher, IDeadlockWatcher deadlockWatcher, IResourceProvider resourceProvider, long v, PerformanceCounterRepositoryWithVerdicts<KasStatus> performanceCounterRepositoryWithVerdicts)
        {
        }

        public object MessageHeadersWriteSettings { get; set; }
        public event System.EventHandler MessageScanned;
    }

    public interface IStatisticsDataCleaner
    {
    }
}

namespace Enterprise.Statistics.Core
{
    public interface ISettingsSubset
    {
    }
}
