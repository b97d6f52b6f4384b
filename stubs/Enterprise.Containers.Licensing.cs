// Stand-in for the maker's Enterprise.Containers.Licensing (not available here): the licensing engine and its server are not here: the licensing provider always refuses (no licence, no key, no activation); the consumption container keeps the status it reports and tells of each change.
using Enterprise.Common.Licensing;
using Enterprise.Common.Logging;
using Enterprise.Common.Services.ServiceProcessManagement;
using System;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Services;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Licensing.LicensingStatus;
using Enterprise.Common.Localizing;
using Common.Configuration.Resolvers;
using Enterprise.Licensing;
using Enterprise.Logging;
using Enterprise.Common;

namespace Enterprise.Containers.Licensing
{
    using System;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Configuration;
    using Enterprise.Configuration.Subsets.Miscellaneous;
    using Enterprise.Eka.Interfaces.Licensing;

    public class LicensingSubsetStorageBasedContainer
    {
        public LicensingSubsetStorageBasedContainer(object containerSetup, LicensingInfrastructureContainer licensingInfrastructureContainer, LicensingContainerArguments licensingContainerArguments)
        {
        }

        /// <summary>The licensing server is not here: it refuses every key and activation code.</summary>
        public Func<ILicensingProvider> LicensingProvider { get; } = () => new RefusingLicensingProvider();
    }

    public class LicensingContainerArguments
    {
        public LicensingContainerArguments(ILiteContainerContentManager containerSetup, Func<IResourceProvider> resourceProvider, Func<PathResolver> value1, Func<BasesStatusStub> value2, Func<ComponentLogger<LicensingEventType>> value3, Func<IConfigurationManager> configurationManager, Func<IConfigurationManager> localStorage, Func<ICurrentTimeProvider> value4, object createSettingsFromIE, Func<bool> value5, Func<object> value6, Func<string> value7, WellKnownAppInfoId appInfoId)
        {
        }
    }

    public class LicensingInfrastructureContainer
    {
        public LicensingInfrastructureContainer(LicensingContainerArguments licensingContainerArguments)
        {
        }
    }

    public abstract class LicensingCommonOutprocContainer : OutprocServiceLiteContainerBase<CommonOutprocServiceContainer>
    {
        protected LicensingCommonOutprocContainer(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, CommonOutprocServiceContainer commonOutprocContainer, string componentName, WellKnownAppInfoId appInfoId, Func<IConfigurationManager, ProxySettings> getProxySettings)
            : base(container, eagerObjectsInitializer, commonOutprocContainer)
        {
        }

        protected abstract Func<IConfigurationManager> ConfigurationManager { get; }
    }
}

namespace Enterprise.Containers.Licensing
{
    /// <summary>Keeps the product's licensing status: it asks the licensing provider and tells of each change.</summary>
    public class LicensingConsumptionContainer
    {
        public LicensingConsumptionContainer(LiteContainerSetup containerSetup, Func<ILicensingProvider> getLicensingProvider, Func<IDelayedJobExecuter> getDelayedJobExecuter,
            Func<ISubsetUpdatesEventSource> getAfterSubsetUpdatedEventSource, Type[] subsetsToSerialize, Func<IConfigurationLoader> getConfigurationLoader,
            Func<IComponentLogger> getReactiveLogger, Func<IJobExecuter> getGeneralSubsetUpdateExecuter, IEagerObjectsInitializer eagerObjectsInitializer)
        {
            var statusManager = new Lazy<LicensingStatusManager>(() => new LicensingStatusManager(getLicensingProvider()));
            LicensingStatusManager = () => statusManager.Value;
            LicensingStatusProvider = () => statusManager.Value;
            LicensingStatusRefresher = () => statusManager.Value;
            LicensingKeyDataProvider = () => null;
            LicensingSettingsTransport = () => null;
            eagerObjectsInitializer.Add(() =>
            {
                statusManager.Value.RefreshLicensingStatus();
                getDelayedJobExecuter().StartPeriodicJobNow(TimeSpan.FromMinutes(1), statusManager.Value.RefreshLicensingStatus);
            });
        }

        public Func<LicensingStatusManager> LicensingStatusManager { get; }

        public Func<ILicensingStatusProvider> LicensingStatusProvider { get; }

        public Func<ILicensingStatusRefresher> LicensingStatusRefresher { get; }

        public Func<object> LicensingKeyDataProvider { get; }

        public Func<object> LicensingSettingsTransport { get; }
    }

    /// <summary>Asks the licensing provider for the status and tells of each change of the functionality level or of the key, and a new listener of the status known.</summary>
    public sealed class LicensingStatusManager : global::Enterprise.Licensing.LicensingStatus.LicensingStatusChangedEventManager, ILicensingStatusChangedEventProvider, ILicensingStatusProvider, ILicensingStatusRefresher
    {
        private readonly ILicensingProvider _licensingProvider;
        private string _lastStatus;

        public LicensingStatusManager(ILicensingProvider licensingProvider)
        {
            _licensingProvider = licensingProvider;
        }

        private Action _licensingStatusChanged;

        /// <summary>A handler that subscribes once the status is known hears of it at once.</summary>
        public event Action LicensingStatusChanged
        {
            add
            {
                _licensingStatusChanged += value;
                if (_lastStatus != null)
                {
                    value();
                }
            }
            remove { _licensingStatusChanged -= value; }
        }

        public LicensingStatusInfo2 GetLicensingStatusInfo()
        {
            return _licensingProvider.GetLicensingStatusInfo();
        }

        public void RefreshLicensingStatus()
        {
            var status = GetLicensingStatusInfo();
            var current = status.FunctionalityLevel + "/" + (status.ActiveKey == null ? string.Empty : status.ActiveKey.SerialNumber);
            if (current == _lastStatus)
            {
                return;
            }
            _lastStatus = current;
            _licensingStatusChanged?.Invoke();
        }
    }
}

namespace Enterprise.Containers.Licensing
{
    /// <summary>The licensing process's services as the watchdog sees them; the licensing server is not here, so no key and no activation code is ever accepted.</summary>
    public class LicensingFacadeContainer
    {
        public LicensingFacadeContainer(ILiteContainerContentManager container, CommonOutprocServiceFacadeContainer commonContainer, Func<ISupportInformationLogger> supportInformationLogger)
        {
            LicensingProvider = container.RegisterSingleton<ILicensingProvider>(() => new RefusingLicensingProvider());
            LicensingService = () => null;
            LicensingPresentationService = () => null;
            LicensingSettingsManager = () => null;
            LoggerSelfDefenderService = () => null;
            ServiceInstanceController = container.RegisterSingleton<IProcessServiceInstanceController>(() => new ProcessServiceInstanceControllerStub());
        }

        public Func<ILicensingProvider> LicensingProvider { get; }
        public Func<object> LicensingService { get; }
        public Func<object> LicensingPresentationService { get; }
        public Func<object> LicensingSettingsManager { get; }
        public Func<object> LoggerSelfDefenderService { get; }
        public Func<IProcessServiceInstanceController> ServiceInstanceController { get; }

        public Func<global::Statistics.IOrderedLoaderController<global::Common.ShutdownStatus.ILicensingStatusChangedHandler>> LicensingStatusListenerController { get; } = () => new global::Statistics.OrderedLoaderController<global::Common.ShutdownStatus.ILicensingStatusChangedHandler>();
    }

    /// <summary>The licensing server's stand-in: no licence is installed and every key, activation code and ticket refresh is refused.</summary>
    public sealed class RefusingLicensingProvider : ILicensingProvider
    {
        public LicensingStatusInfo2 GetLicensingStatusInfo()
        {
            return new LicensingStatusInfo2 { FunctionalityLevel = FunctionalityLevel.NoFunctionality };
        }

        public LicenseOperationResult ChangeActiveKey(byte[] key)
        {
            return LicenseOperationResult.Refused;
        }

        public LicenseOperationResult ChangeAdditionalKey(byte[] key)
        {
            return LicenseOperationResult.Refused;
        }

        public LicenseOperationResult ApplyActivationCode(string activationCode)
        {
            return LicenseOperationResult.Refused;
        }

        public LicenseOperationResult RefreshTicket()
        {
            return LicenseOperationResult.Refused;
        }

        public void RefreshDataStorage()
        {
        }

        public void RemoveActiveKey()
        {
        }

        public void RemoveAdditionalKey()
        {
        }

        public LicenseApplicabilityCheckResult2 CheckLicenseApplicability(LicenseObjectToCheck licenseObject)
        {
            return new LicenseApplicabilityCheckResult2();
        }
    }
}
