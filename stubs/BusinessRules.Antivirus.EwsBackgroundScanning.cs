// Stand-in for the maker's BusinessRules.Antivirus.EwsBackgroundScanning (not available here): plain.
using System;
using BusinessRules.Antivirus.EwsBackgroundScanning.Mailboxes;
using BusinessRules.Antivirus.ScanningTaskEventHandlers;
using BusinessRules.Scanning;
using Enterprise.Common.Logging.Reactive;

namespace BusinessRules.Antivirus.EwsBackgroundScanning
{
    public enum EwsScanningLoggerEvent
    {
        ExchangeImpersonationPermissionAreAbsent,
        ExchangeServerIsOfNotSupportedVersion,
        CouldNotConnectToUserMailbox,
        ExecutingThreadSynchronizationFailed,
        EwsConnectionInitializationRepeatAttemp,
        EwsConnectionInitializationFailedForMailbox,
        EwsStateLoggingError,
        ErrorOutOfAttemptFixing,
        UnhandledExchangeFaultExceptionReceived
    }
}

namespace BusinessRules.Antivirus.EwsBackgroundScanning
{
    using BusinessRules.Antivirus.EwsBackgroundScanning.EwsApi;
    using BusinessRules.Antivirus.OnScanActions;
    using Enterprise.Common;
    using Enterprise.Common.Localizing;
    using Enterprise.Common.Threading;
    using Enterprise.ObjectStore;
    using InterceptorContext;

    public interface IMailboxScanningTasksManager
    {
    }

    public sealed class MailboxScanningTasksManager : IMailboxScanningTasksManager
    {
        public MailboxScanningTasksManager(IJobExecuter jobExecuter, AntivirusMailboxScanner mailboxScanner)
        {
        }
    }

    public sealed class AntivirusMailboxScanner
    {
        public AntivirusMailboxScanner(MailboxEnumeratorFactory mailboxEnumeratorFactory, PublicFolderEnumeratorFactory publicFolderEnumeratorFactory, global::Enterprise.Common.Logging.IComponentLogger logger, IResourceProvider resourceProvider, EwsConcurrentMessagesScanner messagesScanner)
        {
        }
    }

    public sealed class ItemSearchFilterCollectionFactory
    {
        public ItemSearchFilterCollectionFactory(ICurrentTimeProvider currentTimeProvider)
        {
        }
    }

    public sealed class MailboxEnumeratorFactory
    {
        public MailboxEnumeratorFactory(IExchangeServiceProvider exchangeServiceProvider, ItemSearchFilterCollectionFactory filterCollectionFactory, global::Enterprise.Common.Logging.IComponentLogger logger)
        {
        }
    }

    public sealed class PublicFolderEnumeratorFactory
    {
        public PublicFolderEnumeratorFactory(IExchangeServiceProvider exchangeServiceProvider, ItemSearchFilterCollectionFactory filterCollectionFactory, global::Enterprise.Common.Logging.IComponentLogger logger)
        {
        }
    }

    public sealed class EwsMessagePartScanner
    {
        public EwsMessagePartScanner(bool useBackgroundScanDelay, IAntivirusVsapiProcessor messageProcessor, global::Enterprise.Common.Logging.IComponentLogger logger, IObjectStore objectStore)
        {
        }
    }

    public sealed class EwsMessageScanner
    {
        public EwsMessageScanner(EwsMessagePartScanner messagePartScanner, AntivirusDeletedAttachmentsInfoProvider deletedAttachmentsInfoProvider, global::Enterprise.Common.Logging.IComponentLogger logger)
        {
        }
    }

    public sealed class EwsConcurrentMessagesScanner
    {
        public EwsConcurrentMessagesScanner(EwsMessageScanner messageScanner, IExchangeServiceProvider exchangeServiceProvider, int threadsCount, IJobExecuter jobExecuter, global::Enterprise.Common.Logging.IComponentLogger logger)
        {
        }
    }
}

namespace BusinessRules.Antivirus.EwsBackgroundScanning
{
    public interface IPublicFolderListProvider
    {
    }
}

namespace BusinessRules.Antivirus.EwsBackgroundScanning
{
    public class AntivirusVsapiProcessor : global::InterceptorContext.IAntivirusVsapiProcessor
    {
        public AntivirusVsapiProcessor(global::Enterprise.Common.Services.ServiceProcessManagement.IMessageProcessor<InterceptorContext.IVsapiMessage> antivirusVsapiProcessorCore, IReactiveEventPublisher<InterceptorContext.InterceptorEvents> reactiveEventPublisher, object value, object messageProcessingResultLogger)
        {
        }

        public InterceptorContext.AntivirusVsapiProcessorResult Process(InterceptorContext.AntivirusVsapiProcessorRequest processorRequest)
        {
            return default;
        }
    }

    public class BackgroundScanningScheduleProvider : global::Enterprise.Common.Scheduling.IScheduleProvider
    {
        public BackgroundScanningScheduleProvider(Enterprise.Common.ICurrentTimeProvider currentTimeProvider)
        {
        }

        public string SchedulerTaskId { get; set; }
        public object ScheduleSettings { get; set; }
    }

    public enum EwsBackgroundScannerEvent
    {
    }

    public class EwsBackgroundScanningTask : global::Enterprise.Scheduling.ITask
    {
        public EwsBackgroundScanningTask(EwsScanningTaskParameters scanningParameters, IMailboxListProvider mailboxListProvider)
        {
        }

        public IVsapiScanningSettings2 MailBoxAntivirusSettings { get; set; }
        public IVsapiBackgroundScanningLowerAgeLimitSettings MailboxLowerAgeLimitSettings { get; set; }
    }

    public class EwsScanningLogger
    {
        public EwsScanningLogger(global::Enterprise.Common.Logging.IComponentLogger componentLogger, global::Enterprise.Common.Logging.IEventLogLogger dummyEventLogLogger, object value, string empty)
        {
        }
    }

    public interface IVsapiBackgroundScanningLowerAgeLimitSettings
    {
    }

    public class MailboxScanningTasksManagerAdapterForPool : global::BusinessRules.Antivirus.EwsBackgroundScanning.IMailboxScanningTasksManager
    {
        public MailboxScanningTasksManagerAdapterForPool(object v1, object v2, Enterprise.Common.Logging.ISupportInformationLogger supportInformationLogger, TimeSpan timeSpan)
        {
        }
    }
}
