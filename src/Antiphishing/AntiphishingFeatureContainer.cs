/*
 * Wires the anti-phishing feature into a lightweight container: every component is registered as a
 * singleton factory and exposed as a Func property, so nothing is built until a factory is first
 * called. The constructor builds the out-of-process scanner facade first. It then registers the
 * loggers and the post-scan handlers, each of which subscribes itself to the processor's
 * MessageScanned event. After those come the processor, the preprocess filter, the engine status
 * provider and the module checker. The handler factories read the AntiphishingProcessor property
 * only when they run, so they rely on running after the constructor has assigned it.
 */
namespace Renvilia.Containers.Antiphishing
{
    using System;

    using BusinessRules.Antispam;
    using BusinessRules.Antispam.Antiphishing;
    using BusinessRules.Antispam.Antiphishing.Logging;
    using BusinessRules.Antispam.Antiphishing.OnScanActions;
    using BusinessRules.Antispam.Antiphishing.PreprocessFilters;
    using BusinessRules.Antispam.OnScanActions;
    using BusinessRules.Scanning;
    using BusinessRules.Scanning.Logging;

    using Common.Containers;
    using Common.Configuration.Diagnostics;

    using Enterprise.Common;
    using Enterprise.Common.Logging;
    using Enterprise.Common.Localizing;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Common.Scanning;
    using Enterprise.Common.Services.ServiceProcessManagement;
    using Enterprise.Configuration;

    using InterceptorContext;

    using Renvilia.Containers.Antispam;
    using Renvilia.Containers.Watchdog;

    public sealed class AntiphishingFeatureContainer : LiteContainerBase
    {
        /// <summary>
        /// Kept in a field because RegisterReactiveComponentLogger needs the watchdog container's
        /// reactive-tests container outside the constructor.
        /// </summary>
        private readonly WatchdogContainer _watchdogContainer;

        public AntiphishingFeatureContainer(
            ILiteContainer container, 
            IEagerObjectsInitializer eagerObjectsInitializer, 
            AntispamFeatureContainer antispamFeatureContainer,
            WatchdogContainer watchdogContainer, 
            Func<IResourceProvider> resourceProvider,
            Func<Enterprise.Common.Threading.IReadWriteGuard> basesGuard)
            : base(container)
        {
            _watchdogContainer = watchdogContainer;

            // Local only: its mail checker, fallback manager and service instance controller are
            // reached through the factories below. It must exist before any of those factories can
            // run.
            var antiphishingScannerFacadeContainer = new AntiphishingScannerFacadeContainer(
                container,
                eagerObjectsInitializer,
                watchdogContainer,
                basesGuard);

            // One component logger is shared by the backuper, the processor and the scanner
            // checker. As a singleton it is created on first call and reused after that.
            var antiphishingComponentLogger = Container.RegisterSingleton(() => watchdogContainer.CreateComponentLogger("AntiphishingScanner"));
            // Each reactive logger is a separate singleton keyed by its event struct type. The
            // post-processor logger is shared by the header writer and the subject, SCL and PCL
            // modifiers.
            var antiphishingMessagePostProcessorsReactiveLogger = RegisterReactiveComponentLogger<AntispamMessagePostProcessorsEvents>();
            var antiphishingMessageProcessorReactiveLogger = RegisterReactiveComponentLogger<AntiphishingProcessorEvents>();
            var antiphishingActionApplyingLogger = RegisterReactiveComponentLogger<FilterActionApplyingEvents>();
            var scanningReactivelogger = RegisterReactiveComponentLogger<ScanningLoggerEvents>();

            // Results go to the shared CSV logger, prefixed with the fixed text, with the
            // provider's accepted domains passed along.
            var antiphishingScanningLogger = Container.RegisterSingleton(() => new AntiphishingTransportScanningLogger(
                scanningReactivelogger(),
                "AntiphishingScanner",
                watchdogContainer.CommonContainer.CurrentTimeProvider(),
                watchdogContainer.WatchdogLoggingContainer.CsvFileLoggerContainer.CsvLogger(),
                "Anti-Phishing processed the message:\t",
                watchdogContainer.AcceptedDomainsProvider()));

            // Each handler is built here, and the second lambda receives the new instance and adds
            // its OnMessageScanned to the processor's MessageScanned event. Calling
            // AntiphishingProcessor() inside that lambda creates the processor singleton if it
            // does not yet exist. Resolving a handler twice does not subscribe it twice, because
            // the singleton factory runs once.
            AntiphishingMessageHeadersWriter = Container.RegisterSingleton(() => InlineInitializer.Initialize<MessageHeadersWriter>(new MessageHeadersWriter(
                    resourceProvider(),
                    antiphishingMessagePostProcessorsReactiveLogger()),
                    subscribingObject => AntiphishingProcessor().MessageScanned += subscribingObject.OnMessageScanned));

            AntiphishingMessageSubjectModifier = Container.RegisterSingleton(
                () => InlineInitializer.Initialize<MessageSubjectModifier<AntiphishingScanResult>>(
                    new MessageSubjectModifier<AntiphishingScanResult>(
                        antispamFeatureContainer.AntispamConfigurationProvider(),
                        antiphishingMessagePostProcessorsReactiveLogger()),
                    subscribingObject => AntiphishingProcessor().MessageScanned += subscribingObject.OnMessageScanned));

            AntiphishingMessageSclModifier = Container.RegisterSingleton(
                () => InlineInitializer.Initialize<AntispamMessageSclModifier<AntiphishingScanResult>>(
                    new AntispamMessageSclModifier<AntiphishingScanResult>(
                        antispamFeatureContainer.AntispamConfigurationProvider(),
                        antiphishingMessagePostProcessorsReactiveLogger()),
                    subscribingObject => AntiphishingProcessor().MessageScanned += subscribingObject.OnMessageScanned));

            AntiphishingMessagePclModifier = Container.RegisterSingleton(
                () => InlineInitializer.Initialize<MessagePclModifier>(
                    new MessagePclModifier(
                        antispamFeatureContainer.AntispamConfigurationProvider(),
                        antiphishingMessagePostProcessorsReactiveLogger()),
                    subscribingObject => AntiphishingProcessor().MessageScanned += subscribingObject.OnMessageScanned));

            // Follows the same subscribe-on-creation pattern, but needs only the antispam
            // configuration and no logger.
            AntiphishingFilterActionChooser = Container.RegisterSingleton(
                () => InlineInitializer.Initialize<FilterActionChooser<AntiphishingScanResult>>(
                    new FilterActionChooser<AntiphishingScanResult>(antispamFeatureContainer.AntispamConfigurationProvider()),
                    subscribingObject => AntiphishingProcessor().MessageScanned += subscribingObject.OnMessageScanned));

            // Backup parameters are created under the "Antiphishing" name with the shared
            // component logger.
            AntiphishingMessageBackuper = Container.RegisterSingleton(
                () => InlineInitializer.Initialize<MessageBackuper>(
                    new MessageBackuper(
                        watchdogContainer.WatchdogBackupContainer.CreateBackuperParameters("Antiphishing", antiphishingComponentLogger()),
                        antispamFeatureContainer.AntispamConfigurationProvider(),
                        resourceProvider()),
                    subscribingObject => AntiphishingProcessor().MessageScanned += subscribingObject.OnMessageScanned));

            // The FilterActionReactiveLogger is constructed inside the factory, so exactly one
            // exists per processor instance. The mail checker comes from the facade container
            // built above.
            var processor = Container.RegisterSingleton(() => new AntiphishingProcessor(
                watchdogContainer.ObjectStoreContainer.ObjectStore(),
                antiphishingScannerFacadeContainer.AntiphishingMailChecker(),
                antispamFeatureContainer.MimeParser(),
                antispamFeatureContainer.AntispamConfigurationProvider(),
                antiphishingComponentLogger(),
                antiphishingScanningLogger(),
                antiphishingMessageProcessorReactiveLogger(),
                new FilterActionReactiveLogger(antiphishingActionApplyingLogger())));

            // Both read-only properties receive the same factory, so the IAntiphishingProcessor
            // and IMelnotecAntiphishingScanner views resolve to one instance.
            AntiphishingProcessor = processor;
            MelnotecAntiphishingScanner = processor;

            var filterLogger = Container.RegisterSingleton<GeneralFilterLogger<IAntispamTransportMessage>>(
                () => new GeneralFilterLogger<IAntispamTransportMessage>(
                    watchdogContainer.CommonContainer.CurrentTimeProvider(),
                    watchdogContainer.WatchdogLoggingContainer.CsvFileLoggerContainer.CsvLogger(),
                    watchdogContainer.SupportInformationLogger()));

            // The interceptor-status header name is read from the resource provider once, when the
            // filter singleton is created.
            AntiphishingPreprocessFilter = Container.RegisterSingleton(
                () => new AntiphishingSwitchBasedFilter(
                    filterLogger(),
                    antispamFeatureContainer.AntispamConfigurationProvider(),
                    resourceProvider().GetString_Antiphishing_NewHeaderName_InterceptorStatus()));

            // Uses the same mail checker singleton as the processor, so status reflects the
            // checker that actually scans.
            AntiphishingEngineStatusProvider = Container.RegisterSingleton<IEngineStatusProvider>(
                () => new AntiphishingMailCheckerStatusProvider(
                    antiphishingScannerFacadeContainer.AntiphishingMailChecker(),
                    watchdogContainer.ObjectStoreContainer.ObjectStore(),
                    watchdogContainer.SupportInformationLogger()));

            // Calls the AntiphishingEngineStatusProvider property, so the status provider must be
            // registered before this factory runs.
            AntiphishingScannerChecker = Container.RegisterSingleton<IModuleChecker>(
                () => new global::Updater.BusinessRules.SecurityForExchange.AntiphishingScannerChecker(
                    AntiphishingEngineStatusProvider(),
                    resourceProvider(),
                    antiphishingComponentLogger(),
                    antiphishingScannerFacadeContainer.AntiphishingOutprocServiceFacade.FallbackManager()));

            // Forwards to the facade's own controller factory without adding behaviour.
            ServiceInstanceController = Container.RegisterSingleton<IProcessServiceInstanceController>(
                () => antiphishingScannerFacadeContainer.AntiphishingOutprocServiceFacade.ServiceInstanceController());

            // Registered through the watchdog container's persistence manager rather than this
            // container. The configurator lambda marks both notification subsets as persisted
            // properties.
            AntiphishingMessageProcessedEventLogNotfier = watchdogContainer
                .RegisterSingletonWithPersistenceManager(
                    () => InlineInitializer.Initialize<AntiphishingMessageProcessedEventLogNotifier>(
                        new AntiphishingMessageProcessedEventLogNotifier(
                            watchdogContainer.EventLog(),
                            watchdogContainer.TemplateTransformer(),
                            "AntiphishingEngine",
                            watchdogContainer.CommonContainer.RegionalSettingsCulture(),
                            resourceProvider()),
                        subscribingObject => AntiphishingProcessor().MessageScanned += subscribingObject.OnMessageScanned),

                    (configurator, messageProcessedNotifier) => configurator.
                        AddPersistedProperty(
                            () => messageProcessedNotifier.AntispamNotificationSubset).
                        AddPersistedProperty(
                            () => messageProcessedNotifier.AntispamUpdateStatusSubset));
        }

        public Func<IProcessServiceInstanceController> ServiceInstanceController { get; private set; }

        public Func<IModuleChecker>
            AntiphishingScannerChecker { get; private set; }

        public Func<AntiphishingSwitchBasedFilter>
            AntiphishingPreprocessFilter { get; private set; }

        /// <summary>
        /// Getter-only and assigned once in the constructor, together with
        /// MelnotecAntiphishingScanner.
        /// </summary>
        public Func<IAntiphishingProcessor> AntiphishingProcessor { get; }

        public Func<IMelnotecAntiphishingScanner> MelnotecAntiphishingScanner { get; }

        public Func<MessageHeadersWriter> AntiphishingMessageHeadersWriter { get; private set; }

        public Func<MessageSubjectModifier<AntiphishingScanResult>> AntiphishingMessageSubjectModifier { get; private set; }

        public Func<AntispamMessageSclModifier<AntiphishingScanResult>> AntiphishingMessageSclModifier { get; private set; }

        public Func<MessagePclModifier> AntiphishingMessagePclModifier { get; private set; }

        public Func<AntiphishingMessageProcessedEventLogNotifier> AntiphishingMessageProcessedEventLogNotfier { get; private set; }

        public Func<FilterActionChooser<AntiphishingScanResult>>
            AntiphishingFilterActionChooser { get; private set; }

        public Func<MessageBackuper> AntiphishingMessageBackuper { get; private set; }

        public Func<IEngineStatusProvider> AntiphishingEngineStatusProvider { get; }

        /// <summary>
        /// Registers a reactive-tests logger for event type T under the "Antiphishing" tag. Each
        /// call creates a separate singleton.
        /// </summary>
        private Func<IComponentIdAwareComponentLogger<T>> RegisterReactiveComponentLogger<T>() where T : struct
        {
            return Container.RegisterSingleton(() => _watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<T>("Antiphishing"));
        }
    }
}
