// Stand-in for the maker's BusinessRules.Antivirus.ScanningTaskEventHandlers (not available here): plain.
using BusinessRules.Antivirus.EwsBackgroundScanning;
using BusinessRules.Antivirus.EwsBackgroundScanning.Mailboxes;
using BusinessRules.Scanning.Logging;
using Configuration.SecurityForExchange.ExchangeWebServices;
using Enterprise.Common;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Configuration;

namespace BusinessRules.Antivirus.ScanningTaskEventHandlers
{
    public enum AntivirusEngineLoggerEvents
    {
        AssemblerLogMessageForScripts
    }
}

namespace BusinessRules.Antivirus.ScanningTaskEventHandlers
{
    public class AntivirusProcessorTask<T>
    {
    }

    public class EwsOnDemandScanningTask : global::Enterprise.Scheduling.ITask
    {
        public EwsOnDemandScanningTask(EwsScanningTaskParameters scanningParameters, MailboxProvider mailboxProvider)
        {
        }

        public IOnDemandMailboxScanningSubset OnDemandMailboxScanning { get; set; }
    }

    public class EwsScanningTaskParameters
    {
        public EwsScanningTaskParameters(IMailboxScanningTasksManager mailboxScanningTasksManager, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger1, IComponentIdAwareComponentLogger<EwsBackgroundScannerEvent> componentIdAwareComponentLogger2, IReactiveEventPublisher<EwsBackgroundScannerEvent> reactiveEventPublisher, IConfigurationManager configurationManager, ICurrentTimeProvider currentTimeProvider, bool v, ScanningTaskStartStopLoggingFacility scanningTaskStartStopLoggingFacility, global::BusinessRules.Antivirus.ScanningTaskEventHandlers.IAntivirusScanningTaskEventsLogger antivirusScanningTaskEventsLogger, EwsServiceAddressProvider ewsServiceAddressProvider, EwsScanningLogger ewsScanningLogger, IPublicFolderListProvider publicFolderListProvider)
        {
        }
    }

    public interface IAntivirusScanningTaskEventsLogger
    {
    }
}
