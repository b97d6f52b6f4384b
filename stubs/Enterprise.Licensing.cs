// Stand-in for the maker's Enterprise.Licensing (not available here): plain, but for the status-change event-log writer's base, which, once watching, writes each change of the functionality level or active key with the key info its product class builds, and for the activation ticket refresher, which asks the licensing provider on its schedule.
using BusinessRules.Antivirus.Vsapi;
using BusinessRules.Antivirus;
using Common.Logging;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Logging;
using Enterprise.Statistics.Schema;
using Enterprise.Updater.Tasks;
using InterceptorContext;

namespace Enterprise.Licensing
{
    using System;
    using System.Globalization;
    using Enterprise.Common.Licensing;
    using Enterprise.Common.Localizing;
    using Enterprise.Common.Logging;
    using Enterprise.Eka.Interfaces.Licensing;
    using Enterprise.Licensing.LicensingStatus;

    public class LicensingProviderSynchronizingWrapper : global::Enterprise.Common.Licensing.LicensingProviderWrapper
    {
        public LicensingProviderSynchronizingWrapper(ActiveOnRequestLicensingProvider activeOnRequestLicensingProvider)
            : base(() => activeOnRequestLicensingProvider)
        {
        }
    }

    public enum LicensingEventType
    {
        NoLicense,
        LicensePreExpirationWarning,
        LicenseExpired,
        NoCompatibleComponents,
        NewLicenseInstalled,
        KeyBlocked,
        Shutdown,
        ShutdownForTooManyBackedUpObjects
    }

    public sealed class LicensingStatusChangeEventLogWriterParameters
    {
        public LicensingStatusChangeEventLogWriterParameters(ILicensingStatusChangedEventProvider licensingStatusChangedEventProvider,
            ILicensingStatusProvider licensingStatusProvider, IEventLogLogger eventLog, IResourceProvider resourceProvider,
            CultureInfo regionalSettingsCulture, global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory> eventsNotifier,
            string subsystemName, string subsystemDisplayNameLogString, Action logUserChangedLicensing)
        {
            LicensingStatusChangedEventProvider = licensingStatusChangedEventProvider;
            LicensingStatusProvider = licensingStatusProvider;
            EventLog = eventLog;
            ResourceProvider = resourceProvider;
            RegionalSettingsCulture = regionalSettingsCulture;
            SubsystemName = subsystemName;
            SubsystemDisplayNameLogString = subsystemDisplayNameLogString;
            LogUserChangedLicensing = logUserChangedLicensing;
        }

        public ILicensingStatusChangedEventProvider LicensingStatusChangedEventProvider { get; }
        public ILicensingStatusProvider LicensingStatusProvider { get; }
        public IEventLogLogger EventLog { get; }
        public IResourceProvider ResourceProvider { get; }
        public CultureInfo RegionalSettingsCulture { get; }
        public string SubsystemName { get; }
        public string SubsystemDisplayNameLogString { get; }
        public Action LogUserChangedLicensing { get; }
    }

    public abstract class LicensingStatusChangeEventLogWriterBase
    {
        private readonly LicensingStatusChangeEventLogWriterParameters _parameters;
        private FunctionalityLevel? _functionalityLevel;
        private string _activeKey;

        protected LicensingStatusChangeEventLogWriterBase(LicensingStatusChangeEventLogWriterParameters parameters)
        {
            _parameters = parameters;
        }

        protected IResourceProvider ResourceProvider
        {
            get { return _parameters.ResourceProvider; }
        }

        protected IFormatProvider FormatProvider
        {
            get { return _parameters.RegionalSettingsCulture; }
        }

        protected void InitializeLicensingStatus()
        {
            Remember(_parameters.LicensingStatusProvider.GetLicensingStatusInfo());
        }

        private void Remember(LicensingStatusInfo2 status)
        {
            _functionalityLevel = status.FunctionalityLevel;
            _activeKey = status.ActiveKey?.SerialNumber;
        }

        protected void StartWatchLicensingChanges()
        {
            _parameters.LicensingStatusChangedEventProvider.LicensingStatusChanged += WriteLicensingStatusChange;
        }

        protected abstract string CreateKeyInfoString(LicenseKeyInfo2 keyInfo, LicensingStatusInfo2 licensingStatusInfo);

        /// <summary>Writes the change, and the user who made it, when the functionality level or the active key differs from what it last saw.</summary>
        private void WriteLicensingStatusChange()
        {
            var previous = _functionalityLevel;
            var status = _parameters.LicensingStatusProvider.GetLicensingStatusInfo();
            if (previous == status.FunctionalityLevel && _activeKey == status.ActiveKey?.SerialNumber)
            {
                return;
            }
            Remember(status);
            _parameters.LogUserChangedLicensing();
            var keyInfo = status.ActiveKey == null ? string.Empty : CreateKeyInfoString(status.ActiveKey, status);
            _parameters.EventLog.WriteEntry(_parameters.SubsystemDisplayNameLogString, EventSeverity.Information, 0,
                _parameters.SubsystemName + ": " + (previous == null ? "none" : previous.ToString()) + " -> " + status.FunctionalityLevel + " " + keyInfo);
        }
    }
}

namespace Enterprise.Licensing.LicensingStatus
{
    using System;

    public interface ILicensingStatusChangedEventProvider
    {
        event Action LicensingStatusChanged;
    }
}

namespace Enterprise.Licensing
{
    /// <summary>Refreshes the activation ticket on its schedule.</summary>
    public class ActivationTicketAutoRefresher
    {
        public ActivationTicketAutoRefresher(ActivationTicketRefresher activationTicketRefresher, IDelayedJobExecuter delayedJobExecuter, global::Enterprise.Common.Logging.IComponentLogger logger, System.TimeSpan pollPeriod)
        {
            delayedJobExecuter.StartPeriodicJobNow(pollPeriod, activationTicketRefresher.RefreshTicket);
        }
    }

    /// <summary>Asks the licensing provider to refresh the activation ticket and records whether it failed.</summary>
    public class ActivationTicketRefresher
    {
        private readonly ILicensingProvider _licensingProvider;
        private readonly global::Enterprise.Configuration.IConfigurationManager _configurationManager;

        public ActivationTicketRefresher(ILicensingProvider licensingProvider, global::Enterprise.Configuration.IConfigurationManager configurationManager, global::Enterprise.Common.ICurrentTimeProvider currentTimeProvider,
            IEventLogLogger eventLog, IComponentLogger logger, IResourceProvider resourceProvider)
        {
            _licensingProvider = licensingProvider;
            _configurationManager = configurationManager;
        }

        public void RefreshTicket()
        {
            var status = _licensingProvider.GetLicensingStatusInfo();
            if (status.ActiveKey == null || !status.ActiveKey.IsActivationTicket)
            {
                return;
            }
            var failed = _licensingProvider.RefreshTicket() == LicenseOperationResult.Refused;
            _configurationManager.Modify<global::Enterprise.Configuration.Subsets.Licensing.IActivationTicketRefreshStatusSubset>(subset => subset.LastRefreshFailed = failed);
        }
    }

    public class BasesStatusStub : global::Enterprise.Updater.Tasks.IBasesStatus
    {
    }

    public enum ComponentDataSinkEvents
    {
    }

    public class LicenseBasedFilter : global::BusinessRules.Antispam.PreprocessFilters.IAntispamPreprocessFilter
    {
        public LicenseBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, Common.Localizing.IResourceProvider resourceProvider, System.Func<object> value, System.Func<Common.Logging.IComponentLogger<LicensingEventType>> licensingComponentLogger, string v)
        {
        }
    }

    public class LicenseBasedFilterParameters<T>
    {
        public LicenseBasedFilterParameters(GeneralFilterLogger<IAntivirusTransportMessage> generalFilterLogger, string serverFqdn, Common.Localizing.IResourceProvider resourceProvider, System.Func<object> licensingStatusProvider, System.Func<ComponentLogger<LicensingEventType>> value1, System.Func<LoggingComponentDataSink> value2)
        {
        }

        public LicenseBasedFilterParameters(VsapiFilterLogger vsapiFilterLogger, string v, Common.Localizing.IResourceProvider resourceProvider, System.Func<Common.Licensing.ILicensingStatusProvider> licensingStatusProvider, System.Func<Common.Logging.IComponentLogger<LicensingEventType>> licensingComponentLogger, System.Func<IStatisticsComponentDataSink> func)
        {
        }
    }

    public class LicensingAwareVsapiVersionUpdater
    {
        public LicensingAwareVsapiVersionUpdater(IConfigurationManager configurationManager, LicensingStatus.LicensingStatusChangedEventManager licensingStatusChangedEventManager, System.Func<object> value)
        {
        }
    }

    public class LicensingSmokeTester : global::Enterprise.Updater.Tasks.UpdaterTransactions.IBasesSmokeTester
    {
        public LicensingSmokeTester(IUpdateStatusSubsetRefresher updateStatusSubsetRefresher, Common.Licensing.ILicensingStatusRefresher licensingStatusRefresher, object v)
        {
        }
    }
}

namespace Enterprise.Licensing
{
    /// <summary>Creates its licensing container on the first call and hands each call on to that container's provider.</summary>
    public class ActiveOnRequestLicensingProvider : global::Enterprise.Common.Licensing.LicensingProviderWrapper
    {
        public ActiveOnRequestLicensingProvider(IComponentLogger<ConsoleLogEvents> componentLogger, System.Func<object, global::Enterprise.Containers.Licensing.LicensingSubsetStorageBasedContainer> createContainer)
            : base(() => createContainer(null).LicensingProvider())
        {
        }
    }
}
