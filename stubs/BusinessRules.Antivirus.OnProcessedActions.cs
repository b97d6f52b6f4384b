// Stand-in for the maker's BusinessRules.Antivirus.OnProcessedActions (not available here): plain.
using System;
using System.Collections.Generic;
using BusinessRules.Antivirus.AttachmentFiltering;
using BusinessRules.Antivirus.BulkMessagesFiltering;
using BusinessRules.Antivirus.OnScanActions;
using BusinessRules.Antivirus.OnScanActions.ContentFiltering;
using BusinessRules.Antivirus.PreprocessFilters;
using BusinessRules.Antivirus.ScanningTaskEventHandlers;
using BusinessRules.Scanning;
using BusinessRules.Scanning.AcceptedDomains;
using BusinessRules.Scanning.Keywords;
using Common.Emailing;
using Common.PerformanceCounters;
using Configuration.SecurityForExchange.AttachmentFiltering;
using Configuration.SecurityForExchange.Notifications;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Configuration;
using Enterprise.Logging;
using Enterprise.Logging.AdvancedProtection;
using Enterprise.Logging.TraceListeners;
using Enterprise.Notifications.Transformation;
using Enterprise.ObjectStore;
using InterceptorContext;

namespace BusinessRules.Antivirus.OnProcessedActions
{
    public interface IAntivirusTransportMessageScanContext
    {
    }

    public class TransportProcessor : global::Enterprise.Configuration.IHandler<BusinessRules.Antivirus.ScanningTaskEventHandlers.AntivirusProcessorTask<BusinessRules.Antivirus.IAntivirusTransportMessage>>
    {
        public TransportProcessor(TransportAntivirusSettings transportAntivirusSettings, AntivirusTransportScanningLogger antivirusTransportScanningLogger, PerformanceCounterRepositoryWithVerdicts<BusinessRulesAntivirusVerdict> performanceCounterRepositoryWithVerdicts, object value, KeywordsScanner keywordsScanner, KeywordsScanSettings keywordsScanSettings, IObjectStore objectStore, IResourceProvider resourceProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IEventLogLogger eventLogLogger, ICurrentTimeProvider currentTimeProvider, TimeSpan timeSpan)
        {
        }

        public event System.EventHandler MessageScannedByAntivirus;
    }
}

namespace BusinessRules.Antivirus.OnProcessedActions
{
    public class AntivirusMessageProcessedNotifier<T1, T2>
    {
        protected AntivirusMessageProcessedNotifier()
        {
        }

        public AntivirusMessageProcessedNotifier(IAsyncEmailSender asyncEmailSender, ILogWriter logWriter, global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory> renviliaProductSpecificKscEventsNotifier, NotificationBuilderForAntivirusWithAttachmentRemoving<IVsapiMessage, IVsapiMessageScanContext, IMailboxAntivirusActionSettings> notificationBuilderForAntivirusWithAttachmentRemoving, VsapiMessageRecipientNotificationAddressListProvider vsapiMessageRecipientNotificationAddressListProvider, ConfigurableRollingFileTraceListener configurableRollingFileTraceListener, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IDetectLoggingFacility<IVsapiMessage, IVsapiMessageScanContext> detectLoggingFacility, IAcceptedDomainsProvider acceptedDomainsProvider)
        {
        }

        public void HandleProcessedMessage(object sender, System.EventArgs e)
        {
        }
        public object EmailSendingSettings { get; set; }
        public object NotificationList { get; set; }
    }
}

namespace BusinessRules.Antivirus.OnProcessedActions
{
    public class AntivirusTransportFallbackProcessor : global::Enterprise.Configuration.IHandler<BusinessRules.Antivirus.ScanningTaskEventHandlers.AntivirusProcessorTask<BusinessRules.Antivirus.IAntivirusTransportMessage>>
    {
        public AntivirusTransportFallbackProcessor(FilterAction passThrough, object value)
        {
        }
    }

    public class AntivirusTransportProcessorCore : global::Enterprise.Common.Services.ServiceProcessManagement.IMessageProcessor<BusinessRules.Antivirus.IAntivirusTransportMessage>
    {
        public AntivirusTransportProcessorCore(HeaderWithSignatureBasedFilter<IAntivirusTransportMessage> headerWithSignatureBasedFilter, IAntivirusTransportPreprocessFilter antivirusTransportPreprocessFilter, AttachmentFilteringSwitchBasedFilter attachmentFilteringSwitchBasedFilter, List<IAntivirusTransportPreprocessFilter> antivirusTransportPreprocessFilters1, List<IAntivirusTransportPreprocessFilter> antivirusTransportPreprocessFilters2, List<IAntivirusTransportPreprocessFilter> antivirusTransportPreprocessFilters3, List<IHandler<AntivirusProcessorTask<IAntivirusTransportMessage>>> list, BulkMessagesFilteringProcessor bulkMessagesFilteringProcessor, IDeadlockWatcher deadlockWatcher, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IReactiveEventPublisher<MessageProcessorEvents> reactiveEventPublisher, FilterActionReactiveLogger filterActionReactiveLogger, IResourceProvider resourceProvider, object v, PerformanceCounterRepositoryWithVerdicts<BusinessRulesAntivirusVerdict> performanceCounterRepositoryWithVerdicts, AttachmentFilteringApplicableRulesProvider attachmentFilteringApplicableRulesProvider, object value)
        {
        }

        public object MessageHeadersWriteSettings { get; set; }
    }

    public class AntivirusTransportProcessorLazyWrapper : global::InterceptorContext.IAntivirusTransportProcessor
    {
        public AntivirusTransportProcessorLazyWrapper(Func<AntivirusTransportProcessor> value)
        {
        }
    }
}
