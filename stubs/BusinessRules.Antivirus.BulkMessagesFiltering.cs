// Stand-in for the maker's BusinessRules.Antivirus.BulkMessagesFiltering (not available here): plain.
using System;
using BackupServices.Utilities;
using BusinessRules.Antivirus.Notification;
using BusinessRules.Scanning.AcceptedDomains;
using Common.Emailing;
using Configuration.SecurityForExchange.AttachmentFiltering;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Logging.AdvancedProtection;
using Enterprise.Logging.TraceListeners;
using Enterprise.Notifications.Transformation;
using InterceptorContext;

namespace BusinessRules.Antivirus.BulkMessagesFiltering
{
    public class AttachmentFilteringMessageProcessedNotifier
    {
        public AttachmentFilteringMessageProcessedNotifier(IAsyncEmailSender asyncEmailSender, ILogWriter logWriter, AttachmentFilteringNotificationBuilder attachmentFilteringNotificationBuilder, AntivirusTransportMessageRecipientNotificationAddressListProvider antivirusTransportMessageRecipientNotificationAddressListProvider, ConfigurableRollingFileTraceListener configurableRollingFileTraceListener, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IAcceptedDomainsProvider acceptedDomainsProvider, global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory> renviliaProductSpecificKscEventsNotifier)
        {
        }

        public object EmailSendingSettings { get; set; }
        public object NotificationList { get; set; }
        public void HandleProcessedMessage(object sender, System.EventArgs e)
        {
        }
    }

    public interface IBulkMessagesFilteringSettings
    {
    }
}

namespace BusinessRules.Antivirus.BulkMessagesFiltering
{
    public class AntivirusMessageEntityProviderFactory<T1, T2>
    {
        public AntivirusMessageEntityProviderFactory(IResourceProvider resourceProvider, object v)
        {
        }

        public object UpdateStatusSubset { get; set; }
    }

    public class AntivirusMessageSclModifier
    {
        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }

    public class AntivirusTransportMessageBackuper
    {
        public AntivirusTransportMessageBackuper(BackuperParameters backuperParameters, TransportAntivirusSettings transportAntivirusSettings, IResourceProvider resourceProvider)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }

    public class BulkMessagesFilter
    {
        public BulkMessagesFilter(ICurrentTimeProvider currentTimeProvider, TransportAntivirusSettings transportAntivirusSettings, IDelayedJobExecuter delayedJobExecuter, TimeSpan timeSpan)
        {
        }
    }

    public class BulkMessagesFilteringAddressBasedFilter : global::BusinessRules.Antivirus.PreprocessFilters.IAntivirusTransportPreprocessFilter
    {
        public BulkMessagesFilteringAddressBasedFilter(GeneralFilterLogger<IAntivirusTransportMessage> generalFilterLogger, BulkMessagesFilteringSenderAddressMatcher bulkMessagesFilteringSenderAddressMatcher, IAcceptedDomainsProvider acceptedDomainsProvider, object value)
        {
        }
    }

    public class BulkMessagesFilteringNotifier
    {
        public BulkMessagesFilteringNotifier(IAsyncEmailSender asyncEmailSender, ICurrentTimeProvider currentTimeProvider, IResourceProvider resourceProvider, ITemplateTransformer templateTransformer, IEventLogLogger eventLogLogger, TimeSpan timeSpan)
        {
        }

        public object NotificationList { get; set; }
        public object EmailSendingSettings { get; set; }
        public object BulkMessagesFilteringSettings { get; set; }
    }

    public class BulkMessagesFilteringProcessor
    {
        public BulkMessagesFilteringProcessor(BulkMessagesFilter bulkMessagesFilter, object value1, BulkMessagesTransportScanningLogger bulkMessagesTransportScanningLogger, object value2)
        {
        }

        public object BulkMessagesFilteringSettings { get; set; }
    }

    public class BulkMessagesFilteringSenderAddressMatcher
    {
        public BulkMessagesFilteringSenderAddressMatcher(TransportAntivirusSettings transportAntivirusSettings)
        {
        }
    }

    public class BulkMessagesFilteringSwitchBasedFilter : global::BusinessRules.Antivirus.PreprocessFilters.IAntivirusTransportPreprocessFilter
    {
        public BulkMessagesFilteringSwitchBasedFilter(GeneralFilterLogger<IAntivirusTransportMessage> generalFilterLogger, object value, TransportAntivirusSettings transportAntivirusSettings)
        {
        }
    }

    public class BulkMessagesTransportScanningLogger
    {
        public BulkMessagesTransportScanningLogger(global::Enterprise.Common.Logging.IComponentLogger componentLogger, string v1, ICurrentTimeProvider currentTimeProvider, object value, string v2, IAcceptedDomainsProvider acceptedDomainsProvider)
        {
        }
    }
}
