// Stand-in for the maker's BusinessRules.Antivirus.Vsapi (not available here): plain.
using System;
using System.Collections.Generic;
using BackupServices.Utilities;
using BusinessRules.Antivirus.EwsBackgroundScanning.Mailboxes;
using BusinessRules.Antivirus.PreprocessFilters;
using BusinessRules.Antivirus.ScanningTaskEventHandlers;
using BusinessRules.Antivirus.VersionProcessor;
using BusinessRules.Scanning;
using BusinessRules.Scanning.AcceptedDomains;
using Common.ActiveDirectoryConfigurationStorage;
using Common.PerformanceCounters;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Configuration;
using Enterprise.Licensing;
using Enterprise.ObjectStore;
using Enterprise.Statistics.Schema;
using ExchangeWebServicesMailSender;
using InterceptorContext;

namespace BusinessRules.Antivirus.Vsapi
{
    public interface IVsapiProcessor : global::Enterprise.Configuration.IHandler<BusinessRules.Antivirus.ScanningTaskEventHandlers.AntivirusProcessorTask<InterceptorContext.IVsapiMessage>>
    {
        event System.EventHandler MessageScannedByAntivirus;
    }

    public class VsapiScanningLogger
    {
        public VsapiScanningLogger(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, string v1, ICurrentTimeProvider currentTimeProvider, object value, string v2, IAcceptedDomainsProvider acceptedDomainsProvider)
        {
        }
    }
}

namespace BusinessRules.Antivirus.Vsapi
{
    public class AntivirusVsapiBasesStatusBasedFilter : global::Enterprise.Configuration.IHandler<InterceptorContext.IVsapiMessage>
    {
        public AntivirusVsapiBasesStatusBasedFilter(VsapiFilterLogger vsapiFilterLogger, IResourceProvider resourceProvider, AntivirusBasesStatusHolder antivirusBasesStatusHolder)
        {
        }
    }

    public class AntivirusVsapiFileNameBasedFilter : global::BusinessRules.Antivirus.PreprocessFilters.IAntivirusVsapiPreprocessFilter
    {
        public AntivirusVsapiFileNameBasedFilter(MailboxAntivirusSettings mailboxAntivirusSettings, VsapiFilterLogger vsapiFilterLogger)
        {
        }
    }

    public class AntivirusVsapiInternalPublicFolderMessagesFilter : global::Enterprise.Configuration.IHandler<InterceptorContext.IVsapiMessage>
    {
    }

    public class AntivirusVsapiLicenseBasedFilter : global::BusinessRules.Antivirus.PreprocessFilters.IAntivirusVsapiPreprocessFilter
    {
        public AntivirusVsapiLicenseBasedFilter(LicenseBasedFilterParameters<IVsapiMessage> licenseBasedFilterParameters)
        {
        }
    }

    public class AntivirusVsapiMessageEntityProviderFactory
    {
        public AntivirusVsapiMessageEntityProviderFactory(IResourceProvider resourceProvider, object value)
        {
        }

        public object UpdateStatusSubset { get; set; }
    }

    public class AntivirusVsapiProcessorCore : global::Enterprise.Common.Services.ServiceProcessManagement.IMessageProcessor<InterceptorContext.IVsapiMessage>
    {
        public AntivirusVsapiProcessorCore(List<IHandler<IVsapiMessage>> list1, List<IHandler<AntivirusProcessorTask<IVsapiMessage>>> list2, IDeadlockWatcher deadlockWatcher, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IReactiveEventPublisher<MessageProcessorEvents> reactiveEventPublisher, FilterActionReactiveLogger filterActionReactiveLogger, IResourceProvider resourceProvider, PerformanceCounterRepositoryWithVerdicts<BusinessRulesAntivirusVerdict> performanceCounterRepositoryWithVerdicts)
        {
        }

        public object MessageHeadersWriteSettings { get; set; }
    }

    public class AntivirusVsapiRecipientAddressBasedFilter : global::BusinessRules.Antivirus.PreprocessFilters.IAntivirusVsapiPreprocessFilter
    {
        public AntivirusVsapiRecipientAddressBasedFilter(VsapiFilterLogger vsapiFilterLogger, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger1, IComponentIdAwareComponentLogger<MessageFilterEvents> componentIdAwareComponentLogger2, Func<IStatisticsComponentDataSink> func, MailboxAntivirusSettings mailboxAntivirusSettings, string v)
        {
        }
    }

    public class HeaderWithSignatureBasedVsapiFilter : global::Enterprise.Configuration.IHandler<InterceptorContext.IVsapiMessage>
    {
        public HeaderWithSignatureBasedVsapiFilter(string v, IExchangeFolderHelper exchangeFolderHelper, VsapiFilterLogger vsapiFilterLogger)
        {
        }

        public object ExchangeAuthenticationLoginSubset { get; set; }
    }

    public class VsapiBusinessRuleActionsChooser
    {
        public VsapiBusinessRuleActionsChooser(MailboxAntivirusSettings mailboxAntivirusSettings)
        {
        }

        public void OnVsapiMessagePartScanned(object sender, System.EventArgs e)
        {
        }
    }

    public class VsapiFilterLogger
    {
        public VsapiFilterLogger(object value1, object value2, ISupportInformationLogger supportInformationLogger)
        {
        }
    }

    public class VsapiMessageBackuper
    {
        public VsapiMessageBackuper(BackuperParameters backuperParameters, MailboxAntivirusSettings mailboxAntivirusSettings, IResourceProvider resourceProvider, IDirectoryEntryFactory directoryEntryFactory, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }

    public class VsapiProcessor : IVsapiProcessor
    {
        public event System.EventHandler MessageScannedByAntivirus;

        public VsapiProcessor(MailboxAntivirusSettings mailboxAntivirusSettings, VsapiScanningLogger vsapiScanningLogger, PerformanceCounterRepositoryWithVerdicts<BusinessRulesAntivirusVerdict> performanceCounterRepositoryWithVerdicts, object value1, IObjectStore objectStore, object value2, object value3)
        {
        }
    }
}

namespace BusinessRules.Antivirus.Vsapi
{
    public sealed class AntivirusVsapiFallbackProcessor : global::Enterprise.Configuration.IHandler<global::BusinessRules.Antivirus.ScanningTaskEventHandlers.AntivirusProcessorTask<global::InterceptorContext.IVsapiMessage>>
    {
        public AntivirusVsapiFallbackProcessor(global::InterceptorContext.FilterAction fallbackObjectAction)
        {
        }
    }
}
