/*
 * Builds and exposes the antivirus feature's shared objects as factory delegates, drawing services
 * from the watchdog container and the common updater container. The constructor wires the bases
 * issue-date provider and update logging wrapper into the version-settings updater. Antivirus
 * exclusion, attachment-filtering and bulk-message-filtering settings are each held in a persisted
 * holder, queued for eager creation and fed into a group-expanded settings provider. It then
 * creates the scanner facade container and builds the smoke tester and module checker on top of
 * its scanner. The two public methods build a statistics data sink and fill fixed error, timeout
 * and performance values into antivirus settings.
 */
using System;
using BusinessRules.Antivirus;
using BusinessRules.Antivirus.AttachmentFiltering;
using BusinessRules.Antivirus.BulkMessagesFiltering;
using BusinessRules.Antivirus.ScanningTaskEventHandlers;
using BusinessRules.Antivirus.VersionProcessor;
using Common.Configuration.Diagnostics;
using Common.UserScanExclusion;
using Configuration.SecurityForExchange.Antivirus;
using Configuration.SecurityForExchange.AttachmentFiltering;
using Enterprise.Common;
using Enterprise.Common.Ksn;
using Enterprise.Common.Licensing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Enterprise.Common.Localizing;
using Enterprise.Common.Scanning;
using Enterprise.Common.Services;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Containers;
using Enterprise.Containers.Antivirus;
using Enterprise.Eka.Interfaces.ZufLight;
using Enterprise.Ksc.Integration.Interfaces;
using Enterprise.Logging.AdvancedProtection;
using Enterprise.Updater.Tasks;
using Enterprise.Updater.Tasks.UpdaterTransactions;
using Renvilia.Containers.Watchdog;
using Renvilia.Ksc.Integration.Interfaces;
using Enterprise.Notifications.Notifiers;
using Enterprise.Scanning.Antivirus;
using BusinessRules.Antivirus.Notification;
using Enterprise.Licensing;
using Enterprise.Licensing.LicensingStatus;
using Enterprise.Scheduling.Remote;
using Enterprise.Statistics.Schema;


namespace Renvilia.Containers.Antivirus
{
    public sealed class AntivirusCommonFeatureContainer : WatchdogContainerBase
    {
        /// <summary>
        /// The order of assignments matters: any delegate that reads another property of this
        /// container reads it when invoked, so it must not be invoked before the constructor has
        /// assigned that property.
        /// </summary>
        public AntivirusCommonFeatureContainer(ILiteContainerContentManager container, WatchdogContainer watchdogContainer, IEagerObjectsInitializer eagerObjectsInitializer, IAntivirusCommonUpdaterContainer antivirusCommonUpdaterContainer)
            : base(container, watchdogContainer)
        {
            // Kept in a field because CreateComponentDataSink needs the watchdog container after
            // the constructor has finished.
            _watchdogContainer = watchdogContainer;

            // Wrapped in a lambda so the licensing status manager is resolved each time the
            // delegate runs, not when the container is built.
            Func<LicensingStatusChangedEventManager> licensingStatusProvider = () => watchdogContainer.BaseLicensingContainer.LicensingStatusManager.Invoke();
            Func<IResourceProvider> resourceProvider = watchdogContainer.CommonContainer.ResourceProvider;

            // Each call creates a new provider; the update status subset is loaded lazily through
            // the inner lambda, while the resource provider, support logger and formatter are
            // resolved when the provider is created.
            Func<BasesIssueDateProvider> antivirusBasesIssueDateProvider = () => new BasesIssueDateProvider(
                () => watchdogContainer.ConfigurationContainer.ConfigManager.Invoke().Load<IAntivirusUpdateStatusSubset>(),
                resourceProvider(),
                watchdogContainer.SupportInformationLogger.Invoke(),
                new BasesIssueDateFormatter(watchdogContainer.CommonContainer.CurrentTimeProvider.Invoke(), watchdogContainer.CommonContainer.RegionalSettingsCulture.Invoke()));

            // Each call builds a new wrapper around a fresh bases issue-date provider and the
            // transactional antivirus updater; the KSC events notifier is resolved twice, once for
            // the parameters and once to create the bases-update-restored event settings.
            Func<UpdateTaskLoggingWrapper> updaterWithAdvancedLogging = () => new UpdateTaskLoggingWrapper(
                new UpdateTaskLoggingWrapperParameters<IRenviliaProductSpecificKscEventsNotifier>(
                    antivirusBasesIssueDateProvider(),
                    () => watchdogContainer.ConfigurationContainer.ConfigManager.Invoke().Load<IAntivirusUpdateStatusSubset>(),
                    resourceProvider(),
                    watchdogContainer.CreateComponentLogger<UpdaterEventType>("Updater"),
                    watchdogContainer.KscIntegrationContainer.EventsNotifier.Invoke(),
                    antivirusCommonUpdaterContainer.TransactionalAntivirusUpdater.Invoke(),
                    watchdogContainer.WatchdogLoggingContainer.LoggingFacility.Invoke(),
                    Enterprise.Common.Localizing.ResourcesStringsResourceProviderHelper.GetString_Backup_Source_Antivirus(resourceProvider())),
                watchdogContainer.KscIntegrationContainer.EventsNotifier.Invoke().KscEventSettingsFactory.CreateAvBasesUpdateRestoredEventSettings());

            // The licensing status manager is resolved when the updater is created, but the
            // licensing status provider stays deferred behind a lambda and is resolved only when
            // the updater invokes it.
            Func<LicensingAwareVsapiVersionUpdater> vsapiVersionUpdater = () => new LicensingAwareVsapiVersionUpdater(
                watchdogContainer.ConfigurationContainer.ConfigManager.Invoke(),
                licensingStatusProvider(),
                () => watchdogContainer.BaseLicensingContainer.LicensingStatusProvider.Invoke());

            // Nothing is cached here, so every invocation produces a new settings updater together
            // with a new logging wrapper and a new VSAPI version updater.
            AntivirusVersionSettingsUpdater = () => new AntivirusVersionSettingsUpdater(
                updaterWithAdvancedLogging(),
                vsapiVersionUpdater());

            // The holder starts with a default object created by the subset type manager; this raw
            // factory is handed only to the registration below.
            Func<PersistedValueHolder<IAntivirusExclusionSettings3>> antivirusUserScanExclusionsParentSubsetHolder = () => new PersistedValueHolder<IAntivirusExclusionSettings3>(
                    watchdogContainer.ConfigurationContainer.SubsetTypeManager.Invoke().CreateObject<IAntivirusExclusionSettings3>());
            // The delegate returned by the registration is stored and used from here on, so
            // consumers receive the registered holder whose Value is declared as a persisted
            // property.
            _antivirusUserScanExclusionsParentSubsetHolderPersisted = watchdogContainer.RegisterSingletonWithPersistenceManager(
                antivirusUserScanExclusionsParentSubsetHolder,
                (configurer, item) => configurer.AddPersistedProperty(() => item.Value));
            // Queued for eager initialization so the holder is created up front rather than on
            // first use.
            eagerObjectsInitializer.Add(() => _antivirusUserScanExclusionsParentSubsetHolderPersisted());

            // Each call builds provider arguments from the registered holder, so the provider
            // reads the same holder the persistence registration manages.
            Func<GroupExpandedUserScanExclusionsProviderArguments<IAntivirusExclusionSettings3>> antivirusGroupExpandedUserScanExclusionsProviderArguments = () =>
            watchdogContainer.ConfigurationContainer.CreateGroupExpandedUserScanExclusionsProviderArguments(_antivirusUserScanExclusionsParentSubsetHolderPersisted());

            GroupExpandedAntivirusUserScanExclusionsSubsetProviderImplementation = () => new GroupExpandedAntivirusUserScanExclusionsSubsetProvider(
                antivirusGroupExpandedUserScanExclusionsProviderArguments());

            // Attachment-filtering settings follow the same three steps as the exclusion settings
            // above: default holder, persisted registration, eager creation.
            Func<PersistedValueHolder<IAttachmentFilteringSettings4>> attachmentFilteringSettingsSubsetHolder = () =>
                    new PersistedValueHolder<IAttachmentFilteringSettings4>(
                        watchdogContainer.ConfigurationContainer.SubsetTypeManager.Invoke().CreateObject<IAttachmentFilteringSettings4>());
            _attachmentFilteringSettingsSubsetHolderPersisted = watchdogContainer.RegisterSingletonWithPersistenceManager(
                attachmentFilteringSettingsSubsetHolder,
                (configurer, item) => configurer.AddPersistedProperty(() => item.Value));
            eagerObjectsInitializer.Add(() => _attachmentFilteringSettingsSubsetHolderPersisted());

            Func<GroupExpandedUserScanExclusionsProviderArguments<IAttachmentFilteringSettings4>> attachmentFilteringGroupExpandedRecipientScanExclusionsProviderArguments = () =>
                watchdogContainer.ConfigurationContainer.CreateGroupExpandedUserScanExclusionsProviderArguments(_attachmentFilteringSettingsSubsetHolderPersisted());

            AttachmentFilteringRuleBasedGroupExpandedUsersScanSettingsProviderImplementation = () => new AttachmentFilteringRuleBasedGroupExpandedUsersScanSettingsProvider(
                attachmentFilteringGroupExpandedRecipientScanExclusionsProviderArguments());

            // Bulk-message-filtering settings repeat that pattern with their own settings type.
            Func<PersistedValueHolder<IBulkMessagesFilteringSettings>> bulkMessagesFilteringSettingsParentSubsetHolder = () =>
                    new PersistedValueHolder<IBulkMessagesFilteringSettings>(
                        watchdogContainer.ConfigurationContainer.SubsetTypeManager.Invoke().CreateObject<IBulkMessagesFilteringSettings>());
            _bulkMessagesFilteringSettingsParentSubsetHolderPersisted = watchdogContainer.RegisterSingletonWithPersistenceManager(
                bulkMessagesFilteringSettingsParentSubsetHolder,
                (configurer, item) => configurer.AddPersistedProperty(() => item.Value));
            eagerObjectsInitializer.Add(() => _bulkMessagesFilteringSettingsParentSubsetHolderPersisted());

            Func<GroupExpandedUserScanExclusionsProviderArguments<IBulkMessagesFilteringSettings>> bulkMessagesFilteringSettingsProviderArguments = () =>
                watchdogContainer.ConfigurationContainer.CreateGroupExpandedUserScanExclusionsProviderArguments(_bulkMessagesFilteringSettingsParentSubsetHolderPersisted());

            GroupExpandedBulkMessagesFilteringSettingsProviderImplementation = () => new GroupExpandedBulkMessagesFilteringSettingsProvider(
                bulkMessagesFilteringSettingsProviderArguments());

            // Registered with its StatusSubset as the persisted property; unlike the three holders
            // above, it is not added to the eager initializer here.
            AntivirusBasesStatusProvider = watchdogContainer.RegisterSingletonWithPersistenceManager(
                () => new AntivirusBasesStatusHolder(),
                (configurer, item) => configurer.AddPersistedProperty(() => item.StatusSubset));

            // The scanner facade is always configured with no out-of-process timeout behaviour.
            Func<OutprocTimeoutBehaviour> outprocTimeoutBehaviour = () => OutprocTimeoutBehaviour.None;

            // Created directly, not behind a delegate, because later delegates and the eager
            // initializer read its AntivirusScanner member.
            AntivirusScannerFacadeContainer = new AntivirusScannerFacadeContainer(
                container,
                eagerObjectsInitializer,
                watchdogContainer,
                () => watchdogContainer.CommonContainer.CurrentTimeProvider.Invoke(),
                () => new SpecificComponentFailureStatisticsSender(watchdogContainer.KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender.Invoke(), FailedComponentId.Antivirus),
                () => watchdogContainer.SupportInformationLogger.Invoke(),
                outprocTimeoutBehaviour,
                () => new NotSynchronizingGuard());
            // Each call resolves the scanner, object store and support logger and wraps them in a
            // new status provider for the smoke tester.
            AntivirusBasesSmokeTester = () => new ScannerBasesSmokeTester(new AntivirusScannerStatusProvider(AntivirusScannerFacadeContainer.AntivirusScanner(), watchdogContainer.ObjectStoreContainer.ObjectStore(), watchdogContainer.SupportInformationLogger()));

            // The engine logger property is read only when this delegate runs, after the
            // constructor assigned it; the fallback manager comes from the facade's out-of-process
            // service container.
            AntivirusScannerChecker = () => new AntivirusModuleChecker(
                AntivirusEngineComponentLogger(),
                new AntivirusScannerStatusProvider(AntivirusScannerFacadeContainer.AntivirusScanner(), watchdogContainer.ObjectStoreContainer.ObjectStore(), watchdogContainer.SupportInformationLogger()),
                AntivirusScannerFacadeContainer.CommonOutprocServiceFacadeContainer.FallbackManager(),
                resourceProvider());

            AntivirusEngineComponentLogger = () => watchdogContainer.CreateComponentLogger<AntivirusEngineLoggerEvents>("AntivirusScanner");
            // Each call creates a new writer bound to the watchdog event log with a fixed warning
            // severity, event id and component name.
            EventLogWriter = () => new EventLogWriter(watchdogContainer.EventLog(), EventSeverity.Warning, 1001, "AntivirusScanner");

            // Placed last so the facade container already exists when the scanner is queued for
            // eager creation.
            eagerObjectsInitializer.Add(() => AntivirusScannerFacadeContainer.AntivirusScanner());
        }

        /// <summary>
        /// Provider of antivirus exclusion settings built from the persisted exclusion holder; a
        /// new provider is created on each invocation.
        /// </summary>
        public Func<ISubsetStorage> GroupExpandedAntivirusUserScanExclusionsSubsetProviderImplementation { get; private set; }

        /// <summary>
        /// Provider of attachment-filtering settings built from the persisted attachment-filtering
        /// holder; a new provider is created on each invocation.
        /// </summary>
        public Func<ISubsetStorage> AttachmentFilteringRuleBasedGroupExpandedUsersScanSettingsProviderImplementation { get; private set; }


        /// <summary>
        /// Provider of bulk-message-filtering settings built from the persisted bulk-message
        /// holder; a new provider is created on each invocation.
        /// </summary>
        public Func<ISubsetStorage> GroupExpandedBulkMessagesFilteringSettingsProviderImplementation { get; private set; }


        /// <summary>
        /// Returns the holder registered with the persistence manager, whose StatusSubset is
        /// persisted.
        /// </summary>
        public Func<AntivirusBasesStatusHolder> AntivirusBasesStatusProvider { get; private set; }

        /// <summary>
        /// Each invocation builds a new module checker over the current scanner status and fallback
        /// manager.
        /// </summary>
        public Func<IModuleChecker> AntivirusScannerChecker { get; private set; }

        /// <summary>
        /// Creates a component logger for the antivirus scanner component each time it is invoked.
        /// </summary>
        public Func<IComponentLogger<BusinessRules.Antivirus.ScanningTaskEventHandlers.AntivirusEngineLoggerEvents>> AntivirusEngineComponentLogger { get; private set; }

        public Func<ILogWriter> EventLogWriter { get; private set; }

        /// <summary>
        /// Assigned once in the constructor; the smoke tester, checker and eager initializer all
        /// depend on it.
        /// </summary>
        public AntivirusScannerFacadeContainer AntivirusScannerFacadeContainer
        {
            get;
            private set;
        }

        public Func<IBasesSmokeTester> AntivirusBasesSmokeTester { get; private set; }

        /// <summary>
        /// Combines the logging update wrapper with the licensing-aware VSAPI version updater.
        /// </summary>
        public Func<AntivirusVersionSettingsUpdater> AntivirusVersionSettingsUpdater { get; private set; }

        /// <summary>
        /// Returns a new sink on each call, pairing an object logger named by componentName with
        /// the shared statistics component data sink.
        /// </summary>
        public Enterprise.Statistics.Schema.LoggingComponentDataSink CreateComponentDataSink(string componentName)
        {
            return new Enterprise.Statistics.Schema.LoggingComponentDataSink
                (_watchdogContainer.ReactiveTestsDefaultContainer.CreateObjectLogger<ComponentDataSinkEvents>(componentName),
                _watchdogContainer.WatchdogStatisticsContainer.StatisticsComponentContainer.StatisticsComponentDataSink());
        }

        /// <summary>
        /// Mutates and returns the same settings instance, so callers can chain it; any
        /// PerformanceSettings already set are replaced.
        /// </summary>
        public TAntivirusSettings InitializeAntivirusSettings<TAntivirusSettings, TAntivirusActionSettings>(TAntivirusSettings antivirusSettings)
            where TAntivirusSettings : AntivirusSettings<TAntivirusActionSettings>
            where TAntivirusActionSettings : IAntivirusActionSettings
        {
            // Scan errors and scan timeouts both let the message pass through instead of blocking
            // it.
            antivirusSettings.ErrorFilterAction = InterceptorContext.FilterAction.Pass;
            antivirusSettings.TimeoutFilterAction = InterceptorContext.FilterAction.Pass;
            // Repeated scanning is skipped, and the timeout is read from the delegate on each
            // call, currently three minutes.
            antivirusSettings.PerformanceSettings = new AntivirusPerformanceSettings
            {
                SkipRepeatedScanning = true,
                Timeout = _antivirusScanningTimeout(),
            };
            return antivirusSettings;
        }

        /// <summary>
        /// Registered holder delegates assigned in the constructor; they feed the group-expanded
        /// provider arguments.
        /// </summary>
        private readonly Func<PersistedValueHolder<IAntivirusExclusionSettings3>> _antivirusUserScanExclusionsParentSubsetHolderPersisted;
        private readonly Func<PersistedValueHolder<IAttachmentFilteringSettings4>> _attachmentFilteringSettingsSubsetHolderPersisted;
        private readonly Func<PersistedValueHolder<IBulkMessagesFilteringSettings>> _bulkMessagesFilteringSettingsParentSubsetHolderPersisted;
        /// <summary>
        /// Scan timeout used by InitializeAntivirusSettings: TimeSpan.FromMinutes(3) gives 180
        /// seconds.
        /// </summary>
        private readonly Func<TimeSpan> _antivirusScanningTimeout = () => TimeSpan.FromMinutes(3);
        private readonly Func<TimeSpan> _safetyValveEnableDuration = () => TimeSpan.FromMinutes(30);
        private readonly WatchdogContainer _watchdogContainer;
    }
}
