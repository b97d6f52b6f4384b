/*
 * Wires up, in one constructor, the objects for VSAPI message filtering and for EWS background and
 * on-demand mailbox scanning. Most objects are registered as factory delegates with the shared
 * container. A message reaches AntivirusVsapiProcessor, which wraps AntivirusVsapiProcessorCore;
 * the core gets an ordered list of preprocess filters and a handler list made of a fallback
 * processor and the VsapiProcessor scanner. The on-scan actions, the engine logger and the
 * notifier subscribe to the scanner's MessageScannedByAntivirus event. Many factories read fields
 * that are assigned later in the constructor, which works only because a lambda reads a field when
 * it is invoked, not when it is written. Two EWS task factories are registered by name with the
 * watchdog task container, and an optional container is loaded last with this instance.
 */
using System;
using System.Collections.Generic;

using BusinessRules.Antivirus;
using BusinessRules.Antivirus.BackgroundScanning;
using BusinessRules.Antivirus.EwsBackgroundScanning;
using BusinessRules.Antivirus.EwsBackgroundScanning.Mailboxes;
using BusinessRules.Antivirus.Notification;
using BusinessRules.Antivirus.OnProcessedActions;
using BusinessRules.Antivirus.OnScanActions;
using BusinessRules.Antivirus.PreprocessFilters;
using BusinessRules.Antivirus.ScanningTaskEventHandlers;
using BusinessRules.Antivirus.Vsapi;
using BusinessRules.Scanning;
using BusinessRules.Scanning.Logging;
using Common;
using Common.Containers;
using Common.Logging;
using Common.PerformanceCounters;
using Common.Statistics;
using Configuration.SecurityForExchange.Antivirus;
using Configuration.SecurityForExchange.ExchangeAuthentication;
using Configuration.SecurityForExchange.ExchangeWebServices;
using Configuration.SecurityForExchange.Ksn;
using Configuration.SecurityForExchange.Licensing;
using Configuration.SecurityForExchange.Notifications;
using Enterprise.AmPDK.Interfaces;
using Enterprise.Common;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Logging.Scanning;
using Enterprise.Common.PerformanceCounters;
using Enterprise.Common.Scheduling;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Licensing;
using Enterprise.Logging.AdvancedProtection;
using Enterprise.Notifications.Notifiers;
using Enterprise.Notifications.Transformation;
using Enterprise.Resources.Strings;
using Enterprise.Scheduling;
using Enterprise.Statistics.Schema;
using InterceptorContext;
using InterceptorContext.Containers;
using Enterprise.Containers;
using Renvilia.Containers.Watchdog;

namespace Renvilia.Containers.Antivirus
{
    /// <summary>
    /// Дополняет <see cref="AntivirusCommonFeatureContainer"/> зависимостями для поддержки фильтрации VSAPI.
    /// </summary>
    public sealed class AntivirusVsapiFeatureContainer : WatchdogContainerBase
    {
        /// <summary>
        /// Every readonly delegate field is assigned inside the constructor. Many lambdas
        /// registered earlier in the constructor read these fields; for example, the file-name
        /// filter reads _antivirusVsapiSettings before the settings registration assigns it. That
        /// is valid because a captured field is read only when the lambda runs. The rule is that no
        /// registered factory may be invoked until the constructor has assigned the fields it
        /// reads. Otherwise Invoke is called on a null delegate and throws NullReferenceException.
        /// </summary>
        private readonly Func<IVsapiProcessor> _antivirusVsapiCoreProcessor;
        /// <summary>
        /// Assigned from a persistence-managed registration. The notifier's creation code also
        /// subscribes it to the core processor's MessageScannedByAntivirus event, so invoking this
        /// delegate also forces the core processor to be created.
        /// </summary>
        private readonly Func<AntivirusMessageProcessedNotifier<IVsapiMessage, IVsapiMessageScanContext>> _antivirusVsapiProcessedEmailNotifier;
        /// <summary>
        /// Holds mailbox antivirus settings built by the common container's
        /// InitializeAntivirusSettings. The file-name filter, business rule action chooser,
        /// backuper, notification builder, address filter and VsapiProcessor all read it through
        /// this one delegate.
        /// </summary>
        private readonly Func<MailboxAntivirusSettings> _antivirusVsapiSettings;
        /// <summary>
        /// The component logger named "AntivirusScanner". It is assigned near the start of the
        /// constructor because RegisterFilter and the fallback-processor registration pass this
        /// field's current value immediately. If it were assigned later, those calls would receive
        /// null.
        /// </summary>
        private readonly Func<IComponentIdAwareComponentLogger> _componentLoggerForVsapi;
        /// <summary>
        /// Overridable flag with a default of false. Other code in this class does not read it.
        /// </summary>
        private readonly Func<bool> _forceUseEwsBackgroundScanning;
        /// <summary>
        /// Overridable flag with a default of false. Every time the background EWS task factory
        /// runs, it reads this flag and passes it to EwsScanningTaskParameters; the on-demand task
        /// passes a literal false in the same position.
        /// </summary>
        private readonly Func<bool> _useInfinityEwsScanning;
        /// <summary>
        /// A single performance counter repository is passed to both VsapiProcessor and
        /// AntivirusVsapiProcessorCore. Its counter category name comes from a resource string.
        /// </summary>
        private readonly Func<PerformanceCounterRepositoryWithVerdicts<BusinessRulesAntivirusVerdict>> _vsapiPerformanceCounterRepository;
        /// <summary>
        /// Passed only to VsapiProcessor. It writes to the CSV logger and to a reactive-tests
        /// logger under the "AntivirusMailboxAgent" name.
        /// </summary>
        private readonly Func<VsapiScanningLogger> _vsapiScanningLogger;
        /// <summary>
        /// Returns the stub provider on a stub installation and otherwise the
        /// PublicFolderListProvider built with a final flag of true. Only the background EWS task
        /// uses it, and it checks the installation type each time it is invoked.
        /// </summary>
        private readonly Func<IPublicFolderListProvider> _localServerPublicFolderListProvider;

        /// <summary>
        /// Экземпляр класса <see cref="RenviliaMailboxScannerFacadeContainer"/>.
        /// </summary>
        public RenviliaMailboxScannerFacadeContainer RenviliaMailboxScannerFacadeContainer { get; }

        /// <summary>
        /// Entry point for VSAPI message processing. It is a logging singleton wrapping
        /// AntivirusVsapiProcessor over the processor core, and it is assigned inside the
        /// constructor.
        /// </summary>
        public Func<IAntivirusVsapiProcessor> AntivirusVsapiProcessor { get; }

        /// <summary>
        /// Invoking this delegate runs the background EWS task factory. The factory is not cached,
        /// so each call builds a new EwsBackgroundScanningTask with new parameters and reloads both
        /// settings subsets from the configuration manager.
        /// </summary>
        public Func<ITask> AntivirusBackgroundScanningTask { get; }
        /// <summary>
        /// The background-scanning schedule provider. The task id is set to "backgroundScanning",
        /// and ScheduleSettings is registered as a persisted property.
        /// </summary>
        public Func<IScheduleProvider> AntivirusBackgroundScanningScheduleProviderImplementation { get; }

        /// <summary>
        /// Has a public setter. The background task factory reads this property on each invocation,
        /// so a replacement takes effect for every task built afterwards. The initial value picks
        /// the stub provider or the real provider from IsStubInstallation on every call.
        /// </summary>
        public Func<IMailboxListProvider> MailboxListProvider { get; set; }
        /// <summary>
        /// Has a public setter. Both EWS task factories read this property on each invocation. By
        /// default it forwards to the scanner facade container's MailboxScanningTasksManager.
        /// </summary>
        public Func<IMailboxScanningTasksManager> MailboxScanningTasksManager { get; set; }

        /// <summary>
        /// Возвращает провайдер списка общих папок.
        /// </summary>
        public Func<IPublicFolderListProvider> PublicFolderListProvider { get; }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="container">Контейнер для регистрации компонентов.</param>
        /// <param name="watchdogContainer">Контейнер сервиса Ядра.</param>
        /// <param name="eagerObjectsInitializer">Объект для регистрации компонентов, которые должны быть проинициализированы до обработки первого сообщения.</param>
        /// <param name="antivirusCommonFeatureContainer">Контейнер с компонентами, переиспользуемыми для обработки VSAPI и EWS.</param>
        public AntivirusVsapiFeatureContainer(ILiteContainerContentManager container,
                                                WatchdogContainer watchdogContainer,
                                                IEagerObjectsInitializer eagerObjectsInitializer,
                                                AntivirusCommonFeatureContainer antivirusCommonFeatureContainer)
            : base(container, watchdogContainer)
        {
            // Forwards every call to the base licensing container and caches nothing here. It is
            // passed as a delegate, not as a value, into LicenseBasedFilterParameters, so the
            // license filter can ask for the current licensing status whenever it checks.
            Func<ILicensingStatusProvider> licensingStatusProvider = () => watchdogContainer.BaseLicensingContainer.LicensingStatusProvider.Invoke();

            // Must be created before MailboxScanningTasksManager is assigned, because the default
            // manager delegate reads this container's MailboxScanningTasksManager.
            RenviliaMailboxScannerFacadeContainer = new RenviliaMailboxScannerFacadeContainer(container, eagerObjectsInitializer, watchdogContainer);

            // Assigned first among the fields because RegisterFilter and the fallback-processor
            // registration read the field's value at the moment they are called, not lazily.
            _componentLoggerForVsapi = RegisterSingleton(() => watchdogContainer.CreateComponentLogger("AntivirusScanner"));

            // Logger for the "Licensing" component. It is passed as a delegate into the
            // license-based filter's parameters.
            Func<IComponentLogger<LicensingEventType>> licensingComponentLogger = RegisterSingleton(() => watchdogContainer.CreateComponentLogger<LicensingEventType>("Licensing"));
            // The one filter logger shared by all filter factories that take it: bases-status,
            // license, file-name, header-signature and recipient-address. The time provider, CSV
            // logger and support information logger are resolved once, when this logger is first
            // created.
            Func<VsapiFilterLogger> vsapiFilterLogger = RegisterSingleton(() => new VsapiFilterLogger(watchdogContainer.CommonContainer.CurrentTimeProvider.Invoke(),
                                                                                                        watchdogContainer.WatchdogLoggingContainer.CsvFileLoggerContainer.CsvLogger.Invoke(),
                                                                                                        watchdogContainer.SupportInformationLogger.Invoke()));

            // A local shortcut that calls the common container's ResourceProvider on each call.
            // The settings and counter registrations further down call the common container
            // directly instead.
            Func<IResourceProvider> resourceProvider = () => watchdogContainer.CommonContainer.ResourceProvider.Invoke();

            // Built from the antivirus bases status provider shared with the EWS side. It is the
            // second filter in the list that the core receives.
            Func<AntivirusVsapiBasesStatusBasedFilter> antivirusVsapiBasesStatusBasedFilter = RegisterSingleton(() => new AntivirusVsapiBasesStatusBasedFilter(vsapiFilterLogger.Invoke(),
                                                                                                                                                                    resourceProvider.Invoke(),
                                                                                                                                                                    antivirusCommonFeatureContainer.AntivirusBasesStatusProvider.Invoke()));
            // The data sink named "AntivirusEws". It is shared by the license filter, the
            // recipient-address filter and the StatisticsWriter on-scan action, so all three write
            // to one sink.
            Func<LoggingComponentDataSink> statisticsComponentDataSink = RegisterSingleton(() => antivirusCommonFeatureContainer.CreateComponentDataSink("AntivirusEws"));


            // License filter, registered through RegisterFilter so it gets the logging wrapper.
            // The sink delegate is converted with `as`: Func<out T> is covariant, so the
            // conversion succeeds when LoggingComponentDataSink is a reference type implementing
            // IStatisticsComponentDataSink; otherwise `as` returns null.
            Func<IAntivirusVsapiPreprocessFilter> antivirusVsapiLicenseBasedFilter = RegisterFilter(() => new AntivirusVsapiLicenseBasedFilter(new LicenseBasedFilterParameters<IVsapiMessage>(vsapiFilterLogger.Invoke(),
                                                                                                                                                                                            watchdogContainer.ServerFqdn.Invoke(),
                                                                                                                                                                                            resourceProvider.Invoke(),
                                                                                                                                                                                            licensingStatusProvider,
                                                                                                                                                                                            licensingComponentLogger,
                                                                                                                                                                                            statisticsComponentDataSink as Func<IStatisticsComponentDataSink>)));

            // Reads _antivirusVsapiSettings only when the filter is created. That field is
            // assigned further down the constructor, so this filter must not be built before the
            // constructor finishes.
            Func<IAntivirusVsapiPreprocessFilter> antivirusVsapiFileNameBasedFilter = RegisterFilter(() => new AntivirusVsapiFileNameBasedFilter(_antivirusVsapiSettings.Invoke(), vsapiFilterLogger.Invoke()));

            // Registered with the persistence manager so that ExchangeAuthenticationLoginSubset is
            // added as a persisted property of the filter. The filter receives the
            // "X-RENVILIA-Signature" header name together with the Exchange folder helper, and it
            // is the last entry in the filter list.
            Func<HeaderWithSignatureBasedVsapiFilter> headerWithSignatureBasedVsapiFilter =
                watchdogContainer.RegisterSingletonWithPersistenceManager(() =>
                        new HeaderWithSignatureBasedVsapiFilter("X-RENVILIA-Signature",
                                                                watchdogContainer.ExchangeFolderHelper.Invoke(),
                                                                vsapiFilterLogger.Invoke()),
                    (configurer, item) =>
                        configurer.AddPersistedProperty(() => item.ExchangeAuthenticationLoginSubset)
                    );

            // The content replacer receives this factory wrapped in a lambda. It is therefore
            // resolved only when the replacer asks for it, not when the on-scan actions array is
            // built.
            Func<VsapiBodyContentFactory> antivirusVsapiBodyContentFactory = RegisterSingleton(() => new VsapiBodyContentFactory(resourceProvider.Invoke()));
            // Like the body content factory, but the constructor is also given the content type
            // "text/plain".
            Func<VsapiAttachmentContentFactory> antivirusVsapiAttachmentContentFactory = RegisterSingleton(() => new VsapiAttachmentContentFactory("text/plain", resourceProvider.Invoke()));

            // Created with the resource provider and the regional settings culture, with
            // UpdateStatusSubset registered as persisted. The content replacer (through a lambda)
            // and the notification builder use this same registered factory.
            Func<AntivirusVsapiMessageEntityProviderFactory> antivirusVsapiMessageEntityProviderFactory =
                watchdogContainer.RegisterSingletonWithPersistenceManager(() =>
                        new AntivirusVsapiMessageEntityProviderFactory(resourceProvider.Invoke(),
                                                                        watchdogContainer.CommonContainer.RegionalSettingsCulture.Invoke()),
                    (configurer, item) =>
                        configurer.AddPersistedProperty(() => item.UpdateStatusSubset)
                    );

            // The engine logger takes the shared antivirus engine component logger and a
            // resource-supplied event text. Its creation code subscribes it to
            // MessageScannedByAntivirus, and it also appears as an element of the on-scan actions
            // array.
            Func<AntivirusEngineLogger<IVsapiMessage, IVsapiMessageScanContext>> antivirusVsapiEngineLogger = RegisterSingleton(() =>
                                                                                                                                    {
                                                                                                                                        var item = new AntivirusEngineLogger<IVsapiMessage, IVsapiMessageScanContext>(antivirusCommonFeatureContainer.AntivirusEngineComponentLogger.Invoke(),
                                                                                                                                                                                                                                    resourceProvider.Invoke(),
                                                                                                                                                                                                                                    resourceProvider.Invoke().GetString_Service_Scanning_Antivirus_Engine_ScanningEventRaised());

                                                                                                                                        // InlineInitializer.Initialize receives the new
                                                                                                                                        // object and an action that attaches its
                                                                                                                                        // OnMessageScanned handler to the core processor's
                                                                                                                                        // event. Invoking _antivirusVsapiCoreProcessor here
                                                                                                                                        // forces the processor to be created, if it does not
                                                                                                                                        // already exist, before this subscription.
                                                                                                                                        InlineInitializer.Initialize(item,
                                                                                                                                                                        first => _antivirusVsapiCoreProcessor.Invoke().MessageScannedByAntivirus += first.OnMessageScanned);

                                                                                                                                        return item;
                                                                                                                                    });

            // Builds a six-element object array of on-scan actions. The array's only visible use
            // is that creating it subscribes each action to the core processor's
            // MessageScannedByAntivirus event. The first four are wrapped in InlineInitializer,
            // which returns the object as the array element. The business rule action chooser
            // subscribes OnVsapiMessagePartScanned, while the backuper, content replacer and
            // statistics writer subscribe OnMessageScanned. The last two elements come from their
            // own factories, whose creation code does its own subscribing.
            Func<object[]> antivirusOnScanActionsArrayForVsapi = RegisterSingleton(() =>
                new object[]
                    {
                    InlineInitializer.Initialize(
                        new VsapiBusinessRuleActionsChooser(_antivirusVsapiSettings.Invoke()),
                    first => _antivirusVsapiCoreProcessor.Invoke().MessageScannedByAntivirus += first.OnVsapiMessagePartScanned),
                    InlineInitializer.Initialize(
                        new VsapiMessageBackuper(watchdogContainer.WatchdogBackupContainer.CreateBackuperParameters("AntivirusEws", _componentLoggerForVsapi.Invoke()),
                                                _antivirusVsapiSettings.Invoke(),
                                                resourceProvider.Invoke(),
                                                watchdogContainer.ConfigurationContainer.DirectoryEntryFactory.Invoke(),
                                                _componentLoggerForVsapi.Invoke()),
                        first => _antivirusVsapiCoreProcessor.Invoke().MessageScannedByAntivirus += first.OnMessageScanned),
                    InlineInitializer.Initialize(
                        new VsapiMessageContentReplacer(resourceProvider.Invoke(),
                                                        () => antivirusVsapiMessageEntityProviderFactory.Invoke(),
                                                        () => antivirusVsapiBodyContentFactory.Invoke(),
                                                        () => antivirusVsapiAttachmentContentFactory.Invoke()),
                        first => _antivirusVsapiCoreProcessor.Invoke().MessageScannedByAntivirus += first.OnMessageScanned),
                    InlineInitializer.Initialize(
                        new StatisticsWriter(AntivirusStatisticsElementSource.AntivirusEws,
                                                statisticsComponentDataSink.Invoke(),
                                                watchdogContainer.ServerFqdn.Invoke()),
                        first => _antivirusVsapiCoreProcessor.Invoke().MessageScannedByAntivirus += first.OnMessageScanned),
                    antivirusVsapiEngineLogger.Invoke(),
                    _antivirusVsapiProcessedEmailNotifier.Invoke()
                    });

            // Builds notifications for the notifier. It uses the template transformer, the shared
            // message entity provider factory, resources and the mailbox antivirus settings.
            Func<NotificationBuilderForAntivirusWithAttachmentRemoving<IVsapiMessage, IVsapiMessageScanContext, IMailboxAntivirusActionSettings>> vsapiGeneralMessageBuilder =
                RegisterSingleton(() => new NotificationBuilderForAntivirusWithAttachmentRemoving<IVsapiMessage, IVsapiMessageScanContext, IMailboxAntivirusActionSettings>(
                    watchdogContainer.TemplateTransformer.Invoke(),
                    antivirusVsapiMessageEntityProviderFactory.Invoke(),
                    resourceProvider.Invoke(),
                    _antivirusVsapiSettings.Invoke()));

            // A fallback handler created with FilterAction.Accept and wrapped in a logging
            // singleton. The current _componentLoggerForVsapi delegate is passed directly, which
            // is why that field must already be assigned at this point.
            Func<IHandler<AntivirusProcessorTask<IVsapiMessage>>> antivirusVsapiFallbackProcessor = this.RegisterLoggingSingleton<IHandler<AntivirusProcessorTask<IVsapiMessage>>>(() => new AntivirusVsapiFallbackProcessor(FilterAction.Accept), _componentLoggerForVsapi);

            // Produces the handler list for the processor core: the fallback processor first, then
            // the scanning core processor.
            Func<List<IHandler<AntivirusProcessorTask<IVsapiMessage>>>> antivirusProcessorArrayForVsapi = RegisterSingleton(() =>
                                                                                                                            {
                                                                                                                                // The result is discarded on purpose. Creating the
                                                                                                                                // on-scan actions array is what attaches the
                                                                                                                                // business rule, backup, content-replacement,
                                                                                                                                // statistics, engine-logging and notification
                                                                                                                                // handlers to MessageScannedByAntivirus. Calling it
                                                                                                                                // here guarantees those subscriptions exist once the
                                                                                                                                // core's handler list is built; without it, nothing
                                                                                                                                // on this path would create them.
                                                                                                                                antivirusOnScanActionsArrayForVsapi.Invoke();
                                                                                                                                return new List<IHandler<AntivirusProcessorTask<IVsapiMessage>>>(new IHandler<AntivirusProcessorTask<IVsapiMessage>>[] { antivirusVsapiFallbackProcessor.Invoke(),
                                                                                                                                                                                                                            _antivirusVsapiCoreProcessor.Invoke() });
                                                                                                                            });

            // Reactive-tests logger for filter action events. The core receives it wrapped in a
            // FilterActionReactiveLogger.
            Func<IComponentIdAwareComponentLogger<FilterActionApplyingEvents>> antivirusVsapiActionApplyingLogger = RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<FilterActionApplyingEvents>("AntivirusEws"));
            // Reactive-tests logger for message filter events. Only the recipient-address filter
            // uses it.
            Func<IComponentIdAwareComponentLogger<MessageFilterEvents>> antivirusVsapiMessageFilterLogger = RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<MessageFilterEvents>("AntivirusEws"));

            // Recipient-address filter, built from the filter logger, both component loggers, the
            // shared statistics sink, the mailbox settings and the server FQDN. The sink delegate
            // goes through the same covariant `as` conversion used for the license filter.
            Func<IAntivirusVsapiPreprocessFilter> antivirusVsapiAddressBasedFilter = RegisterFilter(() => new AntivirusVsapiRecipientAddressBasedFilter(vsapiFilterLogger.Invoke(),
                                                                                                                                                        _componentLoggerForVsapi.Invoke(),
                                                                                                                                                        antivirusVsapiMessageFilterLogger.Invoke(),
                                                                                                                                                        statisticsComponentDataSink as Func<IStatisticsComponentDataSink>,
                                                                                                                                                        _antivirusVsapiSettings.Invoke(),
                                                                                                                                                        watchdogContainer.ServerFqdn.Invoke()));

            // Has no dependencies. It is the first entry in the filter list.
            Func<AntivirusVsapiInternalPublicFolderMessagesFilter> antivirusVsapiInternalPublicFolderMessagesFilter = RegisterSingleton(() => new AntivirusVsapiInternalPublicFolderMessagesFilter());

            // Fixes the order of preprocess filters given to the core: internal public folder
            // messages, bases status, license, recipient address, file name, then header
            // signature. Reordering this list changes the order in which the core receives them.
            Func<List<IHandler<IVsapiMessage>>> antivirusVsapiFilterArray = RegisterSingleton(() => new List<IHandler<IVsapiMessage>>(
                                                                                                        new IHandler<IVsapiMessage>[]
                                                                                                            {
                                                                                                                antivirusVsapiInternalPublicFolderMessagesFilter.Invoke(),
                                                                                                                antivirusVsapiBasesStatusBasedFilter.Invoke(),
                                                                                                                antivirusVsapiLicenseBasedFilter.Invoke(),
                                                                                                                antivirusVsapiAddressBasedFilter.Invoke(),
                                                                                                                antivirusVsapiFileNameBasedFilter.Invoke(),
                                                                                                                headerWithSignatureBasedVsapiFilter.Invoke()
                                                                                                            }));

            // Reactive-tests object logger for message processor events under "AntivirusEws". It
            // is passed to the processor core.
            Func<IReactiveEventPublisher<MessageProcessorEvents>> reactiveTestsMessageProcessorLogger = RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateObjectLogger<MessageProcessorEvents>("AntivirusEws"));
            // The processor core combines the filter list, the handler list, the deadlock watcher,
            // loggers, resources and performance counters. Invoking it builds both lists, and so
            // it also forces creation of the on-scan actions and the scanning core processor.
            // MessageHeadersWriteSettings is registered as a persisted property.
            Func<AntivirusVsapiProcessorCore> antivirusVsapiProcessorCore = watchdogContainer.RegisterSingletonWithPersistenceManager(() => new AntivirusVsapiProcessorCore(antivirusVsapiFilterArray.Invoke(),
                                                                        antivirusProcessorArrayForVsapi.Invoke(),
                                                                        watchdogContainer.DeadlockWatcher.Invoke(),
                                                                        _componentLoggerForVsapi.Invoke(),
                                                                        reactiveTestsMessageProcessorLogger.Invoke(),
                                                                        new FilterActionReactiveLogger(antivirusVsapiActionApplyingLogger.Invoke()),
                                                                        resourceProvider.Invoke(),
                                                                        _vsapiPerformanceCounterRepository.Invoke()),
                                (configurator, vsapiProcessor) =>
                                    configurator.AddPersistedProperty(() => vsapiProcessor.MessageHeadersWriteSettings));

            // Reactive-tests object logger for interceptor events. It is passed to the outer
            // AntivirusVsapiProcessor.
            Func<IReactiveEventPublisher<InterceptorEvents>> reactiveTestsLogger = RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateObjectLogger<InterceptorEvents>("AntivirusEws"));

            // Uses the base class's WatchdogContainer property instead of the constructor
            // parameter. The logger is named "AntivirusMailboxAgent".
            Func<IComponentLogger<MessageHandlerLoggerEvents>> messageHandlerComponentLogger = RegisterSingleton(() => WatchdogContainer.CreateComponentLogger<MessageHandlerLoggerEvents>("AntivirusMailboxAgent"));

            // The outer processor receives the core, the interceptor logger, the execution context
            // manager and a MessageProcessingResultLogger with a resource-supplied action text.
            // The component logger is given as a lambda, so the field is read only when the
            // logging registration invokes it.
            AntivirusVsapiProcessor = this.RegisterLoggingSingleton<IAntivirusVsapiProcessor>(() => new AntivirusVsapiProcessor(antivirusVsapiProcessorCore.Invoke(),
                                                                                                                                        reactiveTestsLogger.Invoke(),
                                                                                                                                        watchdogContainer.CommonContainer.ExecutionContextManager.Invoke(),
                                                                                                                                        new MessageProcessingResultLogger(messageHandlerComponentLogger.Invoke(),
                                                                                                                                                                            resourceProvider.Invoke().GetString_Interceptor_Vsapi_Antivirus_ActOnMessage())),
                                                                                                () => _componentLoggerForVsapi.Invoke());

            // Delegates to the common container's time provider on each call. It is shared by the
            // schedule provider, the scanning logger and both EWS task factories.
            Func<ICurrentTimeProvider> currentTimeProvider = () => watchdogContainer.CommonContainer.CurrentTimeProvider.Invoke();

            // The first argument reads the property itself whenever it is invoked, so it refers to
            // whatever this same statement assigns. The provider's SchedulerTaskId is set to
            // "backgroundScanning", and ScheduleSettings is persisted.
            AntivirusBackgroundScanningScheduleProviderImplementation = watchdogContainer.RegisterSingletonWithPersistenceManager(() => AntivirusBackgroundScanningScheduleProviderImplementation,
                () =>
                new BackgroundScanningScheduleProvider(currentTimeProvider.Invoke())
                    {
                        SchedulerTaskId = "backgroundScanning"
                    },
                        (configurer, item) =>
                            configurer.AddPersistedProperty(() => item.ScheduleSettings)
                        );

            // Adds the schedule provider to the eager initializer, so it is among the objects to
            // be initialized before the first message is handled.
            eagerObjectsInitializer.Add(() => AntivirusBackgroundScanningScheduleProviderImplementation.Invoke());

            // Like the schedule provider registration, the first lambda reads the field being
            // assigned here, which is why it must stay a lambda and not a direct value.
            // EmailSendingSettings and NotificationList are registered as persisted properties,
            // chained on one configurer.
            _antivirusVsapiProcessedEmailNotifier = watchdogContainer.RegisterSingletonWithPersistenceManager(() => _antivirusVsapiProcessedEmailNotifier,
                                                                        () =>
                                                                                                    {
                                                                                                        // The notifier combines an async email sender, an
                                                                                                        // event log writer, the integration events notifier,
                                                                                                        // the general message builder, a recipient address
                                                                                                        // list provider, the trace listener, the kernel
                                                                                                        // logger, the VSAPI detect logging facility and the
                                                                                                        // accepted domains provider.
                                                                                                        var item =
                                                                                                            new AntivirusMessageProcessedNotifier<IVsapiMessage, IVsapiMessageScanContext>
                                                                                                                (watchdogContainer.WatchdogLoggingContainer.AsyncEmailSender.Invoke(),
                                                                                                                    antivirusCommonFeatureContainer.EventLogWriter.Invoke(),
                                                                                                                    watchdogContainer.KscIntegrationContainer.EventsNotifier.Invoke(),
                                                                                                                    vsapiGeneralMessageBuilder.Invoke(),
                                                                                                                    new VsapiMessageRecipientNotificationAddressListProvider(),
                                                                                                                    watchdogContainer.WatchdogRollingFileTraceListener.Invoke(),
                                                                                                                    watchdogContainer.KernelLogger.Invoke(),
                                                                                                                    watchdogContainer.WatchdogLoggingContainer.AntivirusVsapiDetectLoggingFacility.Invoke(),
                                                                                                                    watchdogContainer.AcceptedDomainsProvider.Invoke());

                                                                                                        // Subscribes HandleProcessedMessage before returning
                                                                                                        // the notifier. Creating the notifier therefore also
                                                                                                        // creates the core processor, but not the other way
                                                                                                        // round, so this introduces no cycle.
                                                                                                        _antivirusVsapiCoreProcessor.Invoke().MessageScannedByAntivirus += item.HandleProcessedMessage;
                                                                                                        return item;
                                                                                                    },
                                                                        (configurer, item) =>
                                                                            configurer.AddPersistedProperty(() => item.EmailSendingSettings).
                                                                            AddPersistedProperty(() => item.NotificationList)
                );

            // Registers the scanning core as VsapiProcessor wrapped in a logging aspect. It is
            // given both the scanner facade's regular AntivirusScanner and its
            // FallbacklessAntivirusScanner, along with the object store, settings, scanning logger
            // and counters.
            _antivirusVsapiCoreProcessor = RegisterSingleton<IVsapiProcessor>(() => watchdogContainer.WatchdogLoggingContainer.AddLoggingAspect<IVsapiProcessor>(
                                                                                    new VsapiProcessor(_antivirusVsapiSettings.Invoke(),
                                                                                                        _vsapiScanningLogger.Invoke(),
                                                                                                        _vsapiPerformanceCounterRepository.Invoke(),
                                                                                                        antivirusCommonFeatureContainer.AntivirusScannerFacadeContainer.AntivirusScanner.Invoke(),
                                                                                                        watchdogContainer.ObjectStoreContainer.ObjectStore.Invoke(),
                                                                                                        watchdogContainer.CommonContainer.ResourceProvider.Invoke(),
                                                                                                        antivirusCommonFeatureContainer.AntivirusScannerFacadeContainer.FallbacklessAntivirusScanner.Invoke()),
                                                                                    _componentLoggerForVsapi.Invoke()));

            // Builds a new MailboxAntivirusSettings and passes it through the common container's
            // InitializeAntivirusSettings. Seven subsets are persisted on it: mailbox actions,
            // common settings, the cloud settings subset, exclusions, excluded addresses, update
            // status and licensing status.
            _antivirusVsapiSettings = watchdogContainer.RegisterSingletonWithPersistenceManager(() => _antivirusVsapiSettings,
                                () => antivirusCommonFeatureContainer.InitializeAntivirusSettings<MailboxAntivirusSettings, IMailboxAntivirusActionSettings>(new MailboxAntivirusSettings()),
                                (configurer, item) =>
                                    configurer.AddPersistedProperty(() => item.MailboxActionSettings)
                                                .AddPersistedProperty(() => item.CommonSettings)
                                                .AddPersistedProperty(() => item.KsnCloudSettingsSubset)
                                                .AddPersistedProperty(() => item.ExclusionSettings)
                                                .AddPersistedProperty(() => item.ExcludedEmailAddressesSettings)
                                                .AddPersistedProperty(() => item.UpdateStatus)
                                                .AddPersistedProperty(() => item.LicensingStatus)
                                            );

            // Registered through the inner Container directly instead of this class's
            // RegisterSingleton. The logger is created with the "AntivirusMailboxAgent" name and a
            // fixed message prefix ending in a tab, then writes to the CSV logger and a
            // reactive-tests logger.
            _vsapiScanningLogger = Container.RegisterSingleton(() => new VsapiScanningLogger(watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<ScanningLoggerEvents>("AntivirusScanner"),
                                                                                            "AntivirusMailboxAgent",
                                                                                            currentTimeProvider.Invoke(),
                                                                                            watchdogContainer.WatchdogLoggingContainer.CsvFileLoggerContainer.CsvLogger.Invoke(),
                                                                                            "Anti-virus protection for the Mailbox role processed the message:\t",
                                                                                            watchdogContainer.AcceptedDomainsProvider.Invoke()));

            // Uses the shared AntivirusPerformanceCounterSet instance and a counter factory. The
            // factory takes its category name from resources, plus the categories manager and the
            // ticks count provider.
            _vsapiPerformanceCounterRepository = Container.RegisterSingleton(() => new PerformanceCounterRepositoryWithVerdicts<BusinessRulesAntivirusVerdict>(BusinessRules.Antivirus.AntivirusPerformanceCounterSet.Instance,
                                                                                                    new PerformanceCounterFactory(watchdogContainer.CommonContainer.ResourceProvider.Invoke().GetString_PerformanceCounters_MailboxAntivirusCategoryName(),
                                                                                                                                    watchdogContainer.PerformanceCounterCategoriesManager.Invoke(),
                                                                                                                                    watchdogContainer.PerformanceCountersTicksCountProvider.Invoke())));

            // Reactive-tests component logger named "EwsBackgroundScanner". Both the background
            // and the on-demand EWS task parameters receive it.
            Func<IComponentIdAwareComponentLogger<EwsBackgroundScannerEvent>> ewsBackgroundScanningTaskLogger = RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<EwsBackgroundScannerEvent>("EwsBackgroundScanner"));

            // The default manager forwards to the facade container on each call. It can be
            // replaced through the public setter.
            MailboxScanningTasksManager = () => RenviliaMailboxScannerFacadeContainer.MailboxScanningTasksManager.Invoke();

            // Stub mailbox list provider, returned when the installation is a stub installation.
            Func<IMailboxListProvider> mailboxListProviderStub = RegisterSingleton(() => new MailboxListProviderStub());

            // Real mailbox list provider, built from the directory entry factory, configuration
            // manager, a SubsetLogger and the server host name.
            Func<IMailboxListProvider> mailboxListProvider = RegisterSingleton(() => new MailboxListProvider(watchdogContainer.ConfigurationContainer.DirectoryEntryFactory.Invoke(),
                                                                                                            watchdogContainer.ConfigurationContainer.ConfigManager.Invoke(),
                                                                                                            new SubsetLogger(_componentLoggerForVsapi.Invoke(),
                                                                                                                            watchdogContainer.ConfigurationContainer.XmlSubsetSerializerProvider.Invoke()),
                                                                                                            watchdogContainer.ServerHostName.Invoke()));

            // Checks IsStubInstallation on every call instead of once. Both candidates are
            // registered beforehand, so only the one selected on a given call is invoked.
            MailboxListProvider = () => watchdogContainer.ConfigurationContainer.IsStubInstallation.Invoke() ? mailboxListProviderStub.Invoke() : mailboxListProvider.Invoke();

            // Public folder provider created with a final argument of true. It is reached only
            // through _localServerPublicFolderListProvider, which feeds the background task.
            Func<IPublicFolderListProvider> localServerPublicFolderListProvider = RegisterSingleton(() => new PublicFolderListProvider(watchdogContainer.CreateComponentLogger("AntivirusScanner"),
                                                                                                                                            watchdogContainer.ConfigurationContainer.ConfigManager.Invoke(),
                                                                                                                                            new SubsetLogger(_componentLoggerForVsapi.Invoke(),
                                                                                                                                                            watchdogContainer.ConfigurationContainer.XmlSubsetSerializerProvider.Invoke()),
                                                                                                                                            watchdogContainer.ServerHostName.Invoke(),
                                                                                                                                            true));

            // One stub instance serves both public folder selectors, the local-server one and the
            // public one.
            Func<IPublicFolderListProvider> publicFolderListProviderStub = RegisterSingleton(() => new PublicFolderListProviderStub());

            // Selects between the stub and the true-flag provider on each call, using the same
            // installation check as MailboxListProvider.
            _localServerPublicFolderListProvider = () => watchdogContainer.ConfigurationContainer.IsStubInstallation.Invoke() ? publicFolderListProviderStub.Invoke() : localServerPublicFolderListProvider.Invoke();

            // Same constructor arguments as the local-server provider except for a final argument
            // of false. It is reached through PublicFolderListProvider, which the on-demand task
            // uses.
            Func<IPublicFolderListProvider> allPublicFolderListProvider = RegisterSingleton(() => new PublicFolderListProvider(watchdogContainer.CreateComponentLogger("AntivirusScanner"),
                                                                                                                                    watchdogContainer.ConfigurationContainer.ConfigManager.Invoke(),
                                                                                                                                    new SubsetLogger(_componentLoggerForVsapi.Invoke(),
                                                                                                                                                    watchdogContainer.ConfigurationContainer.XmlSubsetSerializerProvider.Invoke()),
                                                                                                                                    watchdogContainer.ServerHostName.Invoke(),
                                                                                                                                    false));

            // Selects between the stub and the false-flag provider on each call. The on-demand
            // task factory invokes this property, so it picks up the current selection.
            PublicFolderListProvider = () => watchdogContainer.ConfigurationContainer.IsStubInstallation.Invoke() ? publicFolderListProviderStub.Invoke() : allPublicFolderListProvider.Invoke();

            // Web service list provider used only to build the EWS service address provider.
            Func<ExchangeWebServiceListProvider> webServiceListProvider = RegisterSingleton(() => new ExchangeWebServiceListProvider(_componentLoggerForVsapi.Invoke(),
                                                                                                                                            watchdogContainer.ConfigurationContainer.DirectoryEntryFactory.Invoke(),
                                                                                                                                            watchdogContainer.ConfigurationContainer.ActiveDirectoryPathResolver.Invoke()));

            // The EWS service address provider used by both the background and the on-demand task
            // parameters.
            Func<EwsServiceAddressProvider> ewsServiceAddressProvider = RegisterSingleton(() => new EwsServiceAddressProvider(webServiceListProvider.Invoke(),
                                                                                                                                watchdogContainer.ConfigurationContainer.ConfigManager.Invoke(),
                                                                                                                                watchdogContainer.CreateComponentLogger<EwsScanningLoggerEvent>("AntivirusScanner"),
                                                                                                                                resourceProvider.Invoke()));

            // Registered as overridable with a default of false. The first lambda reads this field
            // at call time, like the other self-referencing registrations.
            _forceUseEwsBackgroundScanning = RegisterOverridableSingleton(() => _forceUseEwsBackgroundScanning, () => false);

            // Background scanning logger with a DummyEventLogLogger and an empty source string.
            // The on-demand logger uses the real event log and the "AntivirusScanner" source
            // instead.
            Func<EwsScanningLogger> ewsBackgroundScanningLogger = RegisterSingleton(() => new EwsScanningLogger(watchdogContainer.CreateComponentLogger<EwsScanningLoggerEvent>("AntivirusScanner"),
                                                                                                                new DummyEventLogLogger(),
                                                                                                                watchdogContainer.CommonContainer.ResourceProvider.Invoke(),
                                                                                                                string.Empty));

            // Each call fetches the configuration manager again. Both task factories use it to
            // load settings subsets when they build a task.
            Func<IConfigurationManager> configManager = () => watchdogContainer.ConfigurationContainer.ConfigManager.Invoke();

            // Overridable with a default of false. The background task factory reads it on each
            // build.
            _useInfinityEwsScanning = RegisterOverridableSingleton(() => _useInfinityEwsScanning, () => false);

            // Reactive-tests object logger under "AntivirusEws". Both EWS task parameter sets
            // receive it.
            Func<IReactiveEventPublisher<EwsBackgroundScannerEvent>> reactiveTestsEwsBackgroundTaskLogger = RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateObjectLogger<EwsBackgroundScannerEvent>("AntivirusEws"));

            // Mailbox provider built from the directory entry factory. Only the on-demand task
            // uses it.
            Func<MailboxProvider> mailboxProvider = RegisterSingleton(() => new MailboxProvider(watchdogContainer.ConfigurationContainer.DirectoryEntryFactory.Invoke()));

            //Основная задача работы EWS-сканера
            Func<ITask> antivirusEwsBackgroundScanningTask = () =>
                                                                        {
                                                                            // The background task parameters are built anew on
                                                                            // each call. They read MailboxScanningTasksManager,
                                                                            // _useInfinityEwsScanning and
                                                                            // _localServerPublicFolderListProvider at that
                                                                            // moment, so an override registered earlier is
                                                                            // picked up.
                                                                            var scanningParameters = new EwsScanningTaskParameters(MailboxScanningTasksManager.Invoke(),
                                                                                                                                    watchdogContainer.CreateComponentLogger("AntivirusScanner"),
                                                                                                                                    ewsBackgroundScanningTaskLogger.Invoke(),
                                                                                                                                    reactiveTestsEwsBackgroundTaskLogger.Invoke(),
                                                                                                                                    watchdogContainer.ConfigurationContainer.ConfigManager.Invoke(),
                                                                                                                                    currentTimeProvider.Invoke(),
                                                                                                                                    _useInfinityEwsScanning.Invoke(),
                                                                                                                                    watchdogContainer.WatchdogLoggingContainer.ScanningTaskStartStopLoggingFacility.Invoke(),
                                                                                                                                    watchdogContainer.AntivirusBackgroundScanningTaskEventsLogger.Invoke(),
                                                                                                                                    ewsServiceAddressProvider.Invoke(),
                                                                                                                                    ewsBackgroundScanningLogger.Invoke(),
                                                                                                                                    _localServerPublicFolderListProvider.Invoke());

                                                                            // The mailbox list comes from the
                                                                            // MailboxListProvider property as it stands when the
                                                                            // task is built. Both settings subsets are loaded
                                                                            // from configuration in the object initializer, so
                                                                            // each task starts with the values stored at that
                                                                            // time.
                                                                            var result = new EwsBackgroundScanningTask(scanningParameters,
                                                                                                                        MailboxListProvider.Invoke()
                                                                                                                        )
                                                                                                {
                                                                                                    MailBoxAntivirusSettings = configManager.Invoke().Load<IVsapiScanningSettings2>(),

                                                                                                    MailboxLowerAgeLimitSettings = configManager.Invoke().Load<IVsapiBackgroundScanningLowerAgeLimitSettings>()
                                                                                                };

                                                                            // Returns a new task object per invocation. Nothing
                                                                            // here reuses a previous task.
                                                                            return result;
                                                                        };

            // Exposes the factory itself, not a created task, so each caller that invokes it gets
            // its own task instance.
            AntivirusBackgroundScanningTask = antivirusEwsBackgroundScanningTask;

            //Задача работы EWS-сканера, запускаемая по расписанию
            this.WatchdogContainer.WatchdogTasksContainer.RegisterTask("EwsBackgroundScanning", () => antivirusEwsBackgroundScanningTask.Invoke());

            //Основная задача работы EWS-сканера, запускаемая на исполнение задачи по требованию
            Func<EwsScanningLogger> ewsOnDemandScanningLogger = RegisterSingleton(() => new EwsScanningLogger(watchdogContainer.CreateComponentLogger<EwsScanningLoggerEvent>("AntivirusScanner"),
                                                                                                                watchdogContainer.EventLog.Invoke(),
                                                                                                                watchdogContainer.CommonContainer.ResourceProvider.Invoke(),
                                                                                                                "AntivirusScanner"));

            // On-demand task factory, rebuilt on every invocation. Compared with the background
            // factory, it passes false as the infinity flag, uses the on-demand events logger and
            // the on-demand scanning logger, and takes public folders from
            // PublicFolderListProvider.
            Func<ITask> antivirusOnDemandScanningTask = () =>
                                                        {
                                                            // The parameter order matches the background task.
                                                            // Only the seventh, ninth, eleventh and twelfth
                                                            // arguments differ.
                                                            var scanningParameters = new EwsScanningTaskParameters(MailboxScanningTasksManager.Invoke(),
                                                                                                                    watchdogContainer.CreateComponentLogger("AntivirusScanner"),
                                                                                                                    ewsBackgroundScanningTaskLogger.Invoke(),
                                                                                                                    reactiveTestsEwsBackgroundTaskLogger.Invoke(),
                                                                                                                    watchdogContainer.ConfigurationContainer.ConfigManager.Invoke(),
                                                                                                                    currentTimeProvider.Invoke(),
                                                                                                                    false,
                                                                                                                    watchdogContainer.WatchdogLoggingContainer.ScanningTaskStartStopLoggingFacility.Invoke(),
                                                                                                                    watchdogContainer.AntivirusOnDemandScanningTaskEventsLogger.Invoke(),
                                                                                                                    ewsServiceAddressProvider.Invoke(),
                                                                                                                    ewsOnDemandScanningLogger.Invoke(),
                                                                                                                    PublicFolderListProvider.Invoke());

                                                            // Uses the mailbox provider instead of the mailbox
                                                            // list provider. IOnDemandMailboxScanningSubset is
                                                            // loaded from configuration at creation time.
                                                            var result = new EwsOnDemandScanningTask(scanningParameters,
                                                                                                        mailboxProvider.Invoke())
                                                                            {
                                                                                OnDemandMailboxScanning = configManager().Load<IOnDemandMailboxScanningSubset>()
                                                                            };

                                                            // Each invocation returns a new on-demand task.
                                                            return result;
                                                        };

            //Задача работы EWS-сканера, запускаемая на исполнение задачи по требованию
            this.WatchdogContainer.WatchdogTasksContainer.RegisterTask("EwsOnDemandScanning", () => antivirusOnDemandScanningTask.Invoke());

            // The optional container is loaded by type name as the last step. Every property and
            // field of this instance is assigned before it is passed in, together with the
            // container, the eager initializer and the watchdog container.
            Common.Containers.OptionalContainerLoader.Load("Renvilia.Containers.ReactiveTests.Optional.AntivirusMailboxFeatureReactiveTestsOptionalContainer", container, eagerObjectsInitializer, watchdogContainer, this);
        }

        /// <summary>
        /// Gives every preprocess filter the same logging singleton registration. It must not be
        /// called before _componentLoggerForVsapi is assigned, because the field's value is passed
        /// at call time.
        /// </summary>
        private Func<IAntivirusVsapiPreprocessFilter> RegisterFilter(Func<IAntivirusVsapiPreprocessFilter> createFilter)
        {
            return RegisterLoggingSingleton(createFilter, _componentLoggerForVsapi);
        }
    }
}
