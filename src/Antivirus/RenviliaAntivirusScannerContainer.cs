/*
 * Builds the out-of-process antivirus scanner's container on top of a shared outproc container,
 * which CreateCommonOutprocContainer creates. It registers lazy singletons for a reactive-tests
 * logger, a KSN on/off switcher and a KSN statistics permission checker, then hands them to an
 * AntivirusScannerContainer. The switcher and the checker need each other, so each reaches the
 * other through a registered creator, and neither is built until first called. A proxy settings
 * updater is queued for eager initialization, and an optional reactive-tests container is loaded
 * last.
 */
using System;
using System.Linq;
using BusinessRules.Antivirus;
using Common.Containers.ReactiveTests;
using Common.Ksn;
using Configuration.SecurityForExchange.Antivirus;
using Configuration.SecurityForExchange.Ksn;
using Configuration.SecurityForExchange.Licensing;
using Enterprise.AI.Interfaces;
using Enterprise.Common.Filtering.Common;
using Enterprise.Common.Ksn;
using Enterprise.Common.Localizing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Enterprise.Common.Services;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Configuration.Subsets.Miscellaneous;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Containers;
using Enterprise.Containers.Antivirus;
using Enterprise.Eka.Interfaces;
using Enterprise.Eka.Interfaces.ZufLight;
using Enterprise.Scanning.Antivirus;
using Enterprise.Scanning.Common.Ksn;

namespace Renvilia.Containers.Antivirus
{
    public sealed class RenviliaAntivirusScannerContainer : OutprocServiceLiteContainerBase<RenviliaOutprocServiceContainer>
    {
        /// <summary>
        /// The same id names the scanner's logging component and is also given to the shared
        /// outproc container.
        /// </summary>
        private const string AntivirusLoggingComponentId = "AntivirusScanner";
        private readonly AntivirusScannerContainer _antivirusScannerContainer;
        /// <summary>
        /// Held as a creator, not an instance, because the switcher registered before it needs it
        /// and the checker in turn needs the switcher.
        /// </summary>
        private readonly Func<AntivirusKsnStatisticsPermissionChecker> _ksnStatisticsPermissionChecker;

        public RenviliaAntivirusScannerContainer(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, RenviliaOutprocServiceContainer commonOutprocContainer)
            : base(container, eagerObjectsInitializer, commonOutprocContainer)
        {
            // One logger instance backs both the scanner container and every problems-emulating
            // wrapper.
            var logger = RegisterSingleton(() => CommonOutprocContainer.ReactiveTestsDefaultContainer
                .CreateReactiveTestsComponentLogger<MessageProcessorEvents>("Antivirus"));

            // The field and the facade are read inside the creator, so they only have to be set by
            // the time the switcher is first resolved, not when this line runs.
            var ksnOnOffSwitcher = RegisterSingleton(() => new AntivirusKsnOnOffSwitcher(
                _antivirusScannerContainer.InfrastructureFacade,
                // Under scanner's Service type "Antivirus" can't be resolved during startup, so we use a lazy creator instead.    
                // That's why we can't pass a single instance and have to pass a creator.
                _ksnStatisticsPermissionChecker,
                CommonOutprocContainer.ConfigurationManager(),
                CommonOutprocContainer.SubsetUpdatingNotifier()));

            // Assigning this before the switcher is ever resolved closes the cycle: the checker
            // gets the switcher's creator and the switcher reads this field later.
            _ksnStatisticsPermissionChecker = RegisterSingleton(
                () => new AntivirusKsnStatisticsPermissionChecker(ksnOnOffSwitcher,
                    CommonOutprocContainer.ComponentLogger()));

            // Each scanner is wrapped so tests can emulate scanner problems and suspend it. The
            // KSN state notifier is looked up from the service provider only when needed.
            _antivirusScannerContainer = new AntivirusScannerContainer(
                container,
                commonOutprocContainer,
                () => logger(),
                KsnProductInfo.Renvilia,
                Enterprise.Common.Helpers.AssemblyHelper.GetProductVersion(),
                scanner => new AntivirusScannerProblemsEmulatingWrapper(
                    scanner,
                    logger(),
                    CommonOutprocContainer.TestScannerSuspender()),
                AntivirusLoggingComponentId,
                EagerObjectsInitializer,
                _ksnStatisticsPermissionChecker,
                // Use overridable KPSN in tests for all components including Antivirus cloud
                commonOutprocContainer.CreateKpsnOverridableKsnPathProvider,
                () => CommonOutprocContainer.ServiceProvider().GetService<IKsnStateChangeNotifier>());

            // This creator calls InfrastructureFacade(), so it depends on
            // _antivirusScannerContainer being assigned above.
            var ekaProxySettingsApplier = RegisterSingleton(() => new ProxySettingsUpdater(
                CommonOutprocContainer.ConfigurationManager(),
                CommonOutprocContainer.SubsetUpdatingNotifier(),
                _antivirusScannerContainer.InfrastructureFacade()));

            // Queued for eager initialization so proxy settings are applied at startup rather than
            // on first use.
            EagerObjectsInitializer.Add(() => ekaProxySettingsApplier());

            // Loaded by type name last, with this container passed in, so the optional tests
            // container can use every registration above.
            Common.Containers.OptionalContainerLoader.Load("Renvilia.Containers.ReactiveTests.Optional.AntivirusScannerReactiveTestsContainer", container, eagerObjectsInitializer, this);
        }

        public static RenviliaOutprocServiceContainer CreateCommonOutprocContainer(
            ILiteContainerContentManager container,
            IEagerObjectsInitializer eagerObjectsInitializer)
        {
            // The subset list is united with the switcher's monitored subset types. Union drops
            // any type that appears in both, so each subset is listed once.
            return new RenviliaOutprocServiceContainer(
                container,
                eagerObjectsInitializer,
                resourceProvider =>
                    ResourcesStringsResourceProviderHelper.GetString_Antivirus_UnhandledException(resourceProvider),
                AntivirusLoggingComponentId,
                ProcessCrashHandlerGetterFactory.Create(
                    FailedComponentId.AntivirusScanner),
                true,
                null,
                new[]
                {
                    typeof(IDebuggingSettings),
                    typeof(IProxySettings2),
                    typeof(IProxyAuthenticationLoginSubset),
                    typeof(IProxyAuthenticationPasswordSubset),
                    typeof(IKsnCloudSettingsSubset4),
                    typeof(ILicensingStatusSubset),
                    typeof(ICommonAntivirusSettings2)
                }.Union(
                    AntivirusKsnOnOffSwitcher.MonitoredSubsetTypes),
                _ => MemoryUsageLimitationPolicyFactory.GetDefaultPolicy(),
                null
            );
        }
    }
}
