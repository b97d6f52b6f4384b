/*
 * Wires the antiphishing scanner into an out-of-process service container. The constructor
 * registers singleton factories for engine facades, URL and mail checkers, KSN permission handling
 * and settings appliers, then publishes one service, a decorated mail checker. Registrations are
 * factories, so their lambdas can read fields such as _antiphishingScannerContainer that are
 * assigned later in the constructor, provided no factory is invoked before those assignments. Data
 * flows from the infrastructure facade through the URL and WMUF checkers into
 * AntiphishingMailChecker. The static CreateCommonOutprocContainer builds the shared container the
 * constructor expects, including the configuration subsets it watches.
 */
using System;

using System.Linq;

using Common.Containers;

using Common.Ksn;
using Enterprise.Antiphishing.Interop;
using Enterprise.Common.Helpers;
using Enterprise.Common.Ksn;
using Enterprise.Common.Localizing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.ServiceInfrastructure;
using Enterprise.Common.Services;
using Enterprise.Containers;
using Enterprise.Scanning.Antiphishing;
using Enterprise.Scanning.Antiphishing.Wmuf;
using Enterprise.Scanning.Common.Ksn;
using Configuration.SecurityForExchange.Antispam.BusinessRules;
using Enterprise.Eka.Interfaces.ZufLight;
using BusinessRules.Antispam.Antiphishing;

namespace Renvilia.Containers.Antiphishing
{
    public sealed class RenviliaAntiphishingScannerContainer :
        OutprocServiceLiteContainerBase<RenviliaOutprocServiceContainer>
    {
        /// <summary>
        /// Supplies the infrastructure facade and URL normalizer that most registrations below use;
        /// lambdas read this field only when they are invoked.
        /// </summary>
        private readonly AntiphishingScannerContainer _antiphishingScannerContainer;
        /// <summary>
        /// Its value is read once, when the UrlCheckExceptionProcessor singleton is built, so a
        /// later override does not reach an already created processor.
        /// </summary>
        readonly Func<bool> _alwaysSaveMemoryLogOnWmufErrors;
        /// <summary>
        /// Kept in a field so the KSN on/off switcher, registered before it, can read the checker
        /// factory when its own lambda runs, and so it can be handed to
        /// AntiphishingScannerContainer.
        /// </summary>
        readonly Func<AntiphishingKsnStatisticsPermissionChecker> _ksnStatisticsPermissionChecker;

        public RenviliaAntiphishingScannerContainer(
            ILiteContainerContentManager container,
            IEagerObjectsInitializer eagerObjectsInitializer,
            RenviliaOutprocServiceContainer commonOutprocContainer
            )
            : base(container,
            eagerObjectsInitializer,
            commonOutprocContainer)
        {
            // The switcher and the permission checker depend on each other. The checker takes the
            // switcher instance, while the switcher takes the checker only as a factory, which
            // breaks the cycle. InfrastructureFacade is passed here as a method group, not
            // invoked.
            var antiphishingKsnOnOffSwitcher = RegisterSingleton(() => new AntiphishingKsnOnOffSwitcher(_antiphishingScannerContainer.InfrastructureFacade,
                                                                                                       _ksnStatisticsPermissionChecker,
                                                                                                       CommonOutprocContainer.ConfigurationManager(),
                                                                                                       CommonOutprocContainer.SubsetUpdatingNotifier()));


            _ksnStatisticsPermissionChecker = RegisterSingleton(() =>
                new AntiphishingKsnStatisticsPermissionChecker(antiphishingKsnOnOffSwitcher,
                                                               CommonOutprocContainer.ComponentLogger()
                    )
                );

            // Paths are passed as lambdas, so data path resolution happens when the scanner
            // container calls them. The KSN state change notifier is likewise looked up from the
            // service provider only on demand.
            _antiphishingScannerContainer = new AntiphishingScannerContainer(
                Container,
                CommonOutprocContainer,
                KsnProductInfo.Renvilia,
                AssemblyHelper.GetProductVersion(),
                () => CommonOutprocContainer.DataPathResolver().Resolve("bases\\ap\\bases\\"),
                () => CommonOutprocContainer.DataPathResolver().Resolve("bases\\ap\\cache\\"),
                () => CommonOutprocContainer.DataPathResolver().Resolve("bases\\as\\pqueue\\"),
                _ksnStatisticsPermissionChecker,
                commonOutprocContainer.CreateKpsnOverridableKsnPathProvider,
                () => commonOutprocContainer.ServiceProvider().GetService<IKsnStateChangeNotifier>());

            // Three separate facades for URL checks, mail checks and WMUF URL checks are each
            // built over the same infrastructure facade. The mail facade is also reused by the KSN
            // timeout applier below.
            var antiphishingUrlCheckerFacade = RegisterSingleton(() => new AntiphishingUrlCheckerFacade(_antiphishingScannerContainer.InfrastructureFacade()));

            var antiphishingMailCheckerFacadeImplementation = RegisterSingleton(() => new AntiphishingMailCheckerFacade(_antiphishingScannerContainer.InfrastructureFacade()));

            var wmufUrlCheckerFacade = RegisterSingleton(() => new WmufUrlCheckerFacade(_antiphishingScannerContainer.InfrastructureFacade()));

            // Defaults to false unless an override is registered for this singleton.
            _alwaysSaveMemoryLogOnWmufErrors = RegisterOverridableSingleton(() => _alwaysSaveMemoryLogOnWmufErrors, () => false);

            // One processor instance is shared by the WMUF checker, the URL checker and the mail
            // checker, so all three report URL check failures through the same loggers and memory
            // log flusher.
            var urlCheckExceptionProcessor = RegisterSingleton(() => new UrlCheckExceptionProcessor(
                                                                          CommonOutprocContainer.SupportInformationLogger(),
                                                                          CommonOutprocContainer.ComponentLogger(),
                                                                          CommonOutprocContainer.Logging.MemoryLogFlusher(),
                                                                          _alwaysSaveMemoryLogOnWmufErrors()
                                                                      )
            );

            // Both URL checkers receive the scanner container's URL normalizer alongside their own
            // facade.
            var wmufUrlsChecker = RegisterSingleton(() => new WmufUrlsChecker(urlCheckExceptionProcessor(),
                                                                              wmufUrlCheckerFacade(),
                                                                              CommonOutprocContainer.ComponentLogger(),
                                                                              _antiphishingScannerContainer.UrlNormalizer()));

            var antiphishingUrlChecker = RegisterSingleton(() => new AntiphishingUrlChecker(urlCheckExceptionProcessor(),
                                                                                            antiphishingUrlCheckerFacade(),
                                                                                            CommonOutprocContainer.SupportInformationLogger(),
                                                                                            _antiphishingScannerContainer.UrlNormalizer()));

            // The mail checker receives both this reader and the object store it reads from.
            var mimePartStorageReader = RegisterSingleton(() => new MimePartsStorageReader(
                                                              CommonOutprocContainer.ComponentLogger(),
                                                              CommonOutprocContainer.ObjectStore()));

            // Composes the mail check from the shared exception processor, a fixed one-minute
            // TimeSpan, the mail facade, both URL checkers, the MIME parts reader, the object
            // store and a reactive-tests logger named Antiphishing. It is assigned to the public
            // property, which therefore exposes the undecorated checker.
            AntiphishingMailChecker = RegisterSingleton(() => new AntiphishingMailChecker(urlCheckExceptionProcessor(),
                                                                                          TimeSpan.FromMinutes(1),
                                                                                          antiphishingMailCheckerFacadeImplementation(),
                                                                                          antiphishingUrlChecker(),
                                                                                          wmufUrlsChecker(),
                                                                                          mimePartStorageReader(),
                                                                                          CommonOutprocContainer.ObjectStore(),
                                                                                          CommonOutprocContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<AntiphishingScanningType>("Antiphishing")));

            // The published service is this decorated instance, not the checker itself.
            var testableAntiphishingMailChecker = RegisterSingleton<IAntiphishingMailChecker>(() => new TestableAntiphishingMailCheckerDecorator(AntiphishingMailChecker()));

            // Nothing else in this constructor requests this applier, so the eager registration
            // below is what creates it.
            var ekaProxySettingsApplier = RegisterSingleton(() =>
                new ProxySettingsUpdater(CommonOutprocContainer.ConfigurationManager(),
                                         CommonOutprocContainer.SubsetUpdatingNotifier(),
                                         _antiphishingScannerContainer.InfrastructureFacade()));

            // Without this line the applier would never be instantiated, because no registration
            // or published service invokes its factory.
            EagerObjectsInitializer.Add(() => ekaProxySettingsApplier());

            // Follows the same pattern as the proxy applier, but it acts on the mail checker
            // facade rather than the infrastructure facade.
            var antiphishingKsnTimeoutApplier = RegisterSingleton(() =>
                new AntiphishingKsnTimeoutApplier(CommonOutprocContainer.ConfigurationManager(),
                                                  CommonOutprocContainer.SubsetUpdatingNotifier(),
                                                  antiphishingMailCheckerFacadeImplementation()));

            EagerObjectsInitializer.Add(() => antiphishingKsnTimeoutApplier());

            // Publishes a single IAntiphishingMailChecker, the decorated one, and hands the eager
            // initializer and logging aspect applier to the publishing step.
            container
                .PublishServices(() =>
                {
                    return new[]
                                                {
                                                    PublishedService
                                                        .CreatePublishedService<IAntiphishingMailChecker>(
                                                        testableAntiphishingMailChecker(), true, true)

                                                };
                }, EagerObjectsInitializer, CommonOutprocContainer.Logging.LoggingAspectApplier, CommonOutprocContainer.Logging.ComponentLogger);

            // Loads an optional container by its full type name, passing this instance along with
            // the shared container and the eager initializer.
            OptionalContainerLoader.Load("Renvilia.Containers.ReactiveTests.Optional.AntiphishingScannerReactiveTestsContainer",
                                         Container,
                                         EagerObjectsInitializer,
                                         CommonOutprocContainer,
                                         this);
        }

        public Func<AntiphishingMailChecker> AntiphishingMailChecker { get; }

        /// <summary>
        /// Builds the shared container with the unhandled-exception message from the resource
        /// provider, the name AntiphishingEngine, a crash handler for
        /// FailedComponentId.Antiphishing and the error-only logging flag. The last argument lists
        /// the monitored subset types: IAntispamAdvancedSettings2 plus the proxy-invalidating
        /// subsets and the KSN switcher's subsets. Union drops any duplicates.
        /// </summary>
        public static RenviliaOutprocServiceContainer CreateCommonOutprocContainer(
            ILiteContainerContentManager container,
            IEagerObjectsInitializer eagerObjectsInitializer,
            bool shouldWriteOnlyErrors)
        {
            return new RenviliaOutprocServiceContainer(container,
                eagerObjectsInitializer,
                resourceProvider => resourceProvider.GetString_Antivirus_UnhandledException(),
                "AntiphishingEngine",
                ProcessCrashHandlerGetterFactory.Create(FailedComponentId.Antiphishing),
                shouldWriteOnlyErrors,
                null,
                new[] {typeof(IAntispamAdvancedSettings2)}.Union(ProxySettingsUpdater.ProxySettingsInvalidatingSubsets).Union(AntiphishingKsnOnOffSwitcher.MonitoredSubsetTypes));
        }
    }
}
