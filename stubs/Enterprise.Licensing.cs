// Stand-in for the maker's Enterprise.Licensing (not available here): plain, but for the status-change event-log writer's base, which, once watching, writes each licensing status change with the key info its product class builds.
namespace Enterprise.Licensing
{
    using System;
    using System.Globalization;
    using Enterprise.Common.Licensing;
    using Enterprise.Common.Localizing;
    using Enterprise.Common.Logging;
    using Enterprise.Eka.Interfaces.Licensing;
    using Enterprise.Licensing.LicensingStatus;
    using Renvilia.Ksc.Integration.Interfaces;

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
            CultureInfo regionalSettingsCulture, IRenviliaProductSpecificKscEventsNotifier eventsNotifier,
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
        private LicensingStatusInfo2 _licensingStatus;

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
            _licensingStatus = _parameters.LicensingStatusProvider.GetLicensingStatusInfo();
        }

        protected void StartWatchLicensingChanges()
        {
            _parameters.LicensingStatusChangedEventProvider.LicensingStatusChanged += WriteLicensingStatusChange;
        }

        protected abstract string CreateKeyInfoString(LicenseKeyInfo2 keyInfo, LicensingStatusInfo2 licensingStatusInfo);

        private void WriteLicensingStatusChange()
        {
            var previous = _licensingStatus;
            _licensingStatus = _parameters.LicensingStatusProvider.GetLicensingStatusInfo();
            _parameters.LogUserChangedLicensing();
            var keyInfo = _licensingStatus.ActiveKey == null ? string.Empty : CreateKeyInfoString(_licensingStatus.ActiveKey, _licensingStatus);
            _parameters.EventLog.WriteEntry(_parameters.SubsystemDisplayNameLogString, EventSeverity.Information, 0,
                _parameters.SubsystemName + ": " + (previous == null ? "none" : previous.FunctionalityLevel.ToString()) + " -> " + _licensingStatus.FunctionalityLevel + " " + keyInfo);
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
    public class ActivationTicketAutoRefresher
    {
    }

    public class ActivationTicketRefresher
    {
    }

    public class BasesStatusStub
    {
    }

    public enum ComponentDataSinkEvents
    {
    }

    public class LicenseBasedFilter
    {
    }

    public class LicenseBasedFilterParameters<T>
    {
    }

    public class LicensingAwareVsapiVersionUpdater
    {
    }

    public class LicensingSmokeTester
    {
    }
}
