/*
 * Wires the watchdog's quarantine backup services into a lite container. The constructor registers
 * factory delegates for the metadata parser, loggers, metadata store, mailers, presentations,
 * deleter, sender and scheduled tasks, and exposes each one as a Func property or private field.
 * Factories reach one another through these delegates inside lambdas, so a dependency is resolved
 * only when the lambda that needs it runs. Shared services such as the SQL connection factory,
 * configuration manager, object stores and time provider come from the WatchdogContainer passed
 * in. CreateBackuperParameters later assembles per-caller parameter objects from the same
 * registrations.
 */
using System;
using System.Transactions;

using BackupServices;
using BackupServices.ClientFacade;
using BackupServices.ClientFacade.QuarantineBackupMetadata;
using BackupServices.Utilities;
using QuarantineBackup.Adapters;
using QuarantineBackup.Adapters.AdaptersImplementation;
using QuarantineBackup.Adapters.Events;

using Enterprise.Backup.MetadataStore;
using Enterprise.Backup.MetadataStore.Internal.AsynchronousMetadataInserter;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Logging;
using Enterprise.Scheduling;

using BusinessRules.Scanning;

using ExchangeWebServicesMailSender;

namespace Renvilia.Containers.Watchdog
{
    /// <summary>
    /// Its public properties are all delegates rather than instances, so callers resolve a service
    /// by invoking the property.
    /// </summary>
    public sealed class WatchdogBackupContainer : LiteContainerBase
    {
        /// <summary>
        /// Recache period handed to ReplayDirectoryProvider; the registration below supplies a
        /// one-hour default.
        /// </summary>
        private readonly Func<TimeSpan> _recacheReplyDirectoryPeriod;
        private readonly WatchdogContainer _watchdogContainer;

        private readonly Func<ComponentLogger<BackupStoreEvent>> _backupFullnessLogger;
        /// <summary>
        /// Persisted backup settings, registered on the watchdog container's persistence manager
        /// rather than on this container, and shared by the service factory and both fullness
        /// reporters.
        /// </summary>
        private readonly Func<BackupConfiguration> _backupServiceConfiguration;
        /// <summary>
        /// Read from the installation identity configuration subset and passed to the backup facade
        /// and to each fullness reporter.
        /// </summary>
        private readonly Func<Guid> _productInstallationId;
        private readonly Func<IBackupPresentation> _backupPresentation;

        public WatchdogBackupContainer(
            ILiteContainerContentManager container,
            IEagerObjectsInitializer eagerObjectsInitializer,
            WatchdogContainer watchdogContainer,
            WatchdogLoggingContainer watchdogLoggingContainer)
            : base(container)
        {
            // Kept for CreateBackuperParameters and CreateBackupFullnessReporter, which run after
            // construction.
            _watchdogContainer = watchdogContainer;

            TypedMetadataParser = RegisterSingleton(() => new TypedMetadataParser(watchdogContainer.CommonContainer.XmlSerializerProvider()));

            BackupEventsManager = RegisterSingleton(() => new QuarantineBackupAdaptersEventManager());

            // This logger and the fullness logger both use the "Backup" component name but differ
            // in event type, so backup operations and store-fullness events go through separate
            // ComponentLogger instances.
            BackupLogger = RegisterSingleton<IComponentLogger<BackupLogEventType>>(
                () =>
                    new ComponentLogger<BackupLogEventType>(
                        watchdogContainer.WatchdogLoggingContainer.Logger(),
                        watchdogContainer.EventRegistry(),
                        "Backup"));

            // Only the ConfigurationSubset property is named in the configurer callback, so it is
            // the one property registered for persistence.
            _backupServiceConfiguration = watchdogContainer.RegisterSingletonWithPersistenceManager(
                () => new BackupConfiguration(),
                (configurer, item) =>
                    configurer.AddPersistedProperty(
                        () => item.ConfigurationSubset));

            _backupFullnessLogger = RegisterSingleton(
                () =>
                    new ComponentLogger<BackupStoreEvent>(
                        watchdogContainer.WatchdogLoggingContainer.Logger(),
                        watchdogContainer.EventRegistry(),
                        "Backup"));

            // Undecorated store over the watchdog's SQL connection factory. It is used only inside
            // the decorated facade below, and it reports to the same events manager as the backup
            // facade and presentations.
            var metadataStoreFacadeInternal = RegisterSingleton(
                () => new MetadataStoreFacade(
                    watchdogContainer.SqlConnectionFactory(),
                    10000,
                    new ProductMetadataStoreSchemaDefinitions(watchdogContainer.CommonContainer.XmlSerializerProvider()),
                    BackupEventsManager(),
                    _watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<MetadataInserterEvents>("Backup"),
                    "Metadata",
                    true));

            // Decorators wrap from the inside out: a call enters the logging decorator, which
            // receives LogMetadataInserted as its callback, then the transaction-scope decorator
            // using ReadUncommitted isolation, which lets reads see rows not yet committed, and
            // finally the raw store.
            var metadataStoreFacade = RegisterSingleton<IMetadataStoreFacade>(
                () =>
                    new MetadataStoreFacadeLoggingDecorator(
                        new TransactionScopeDecoratedMetadataStoreFacade(
                            metadataStoreFacadeInternal(),
                            IsolationLevel.ReadUncommitted),
                        watchdogLoggingContainer.BackupLoggingExecuter().LogMetadataInserted));

            var recipientNameResolverProvider = RegisterSingleton(
                () => new RecipientNameResolverFactory(
                    watchdogContainer.ExchangeServiceFactory(),
                    watchdogContainer.KernelLogger()));

            // This is the provider delegate itself, so each use below invokes it at the time a
            // factory runs.
            var resourceProvider = watchdogContainer.CommonContainer.ResourceProvider;

            // This factory reads the ReplayDirectoryBasedEmailSender property when it runs, and
            // that property is only assigned at the end of the constructor, so it must not be
            // invoked before construction completes. The not-spam body embeds the product name and
            // version as resolved when the factory runs.
            var backupObjectMailer = RegisterSingleton(
                () => new BackupObjectMailer(
                    watchdogContainer.WatchdogLoggingContainer.RawEmailSender(),
                    new ReplayDirectoryBasedBackupObjectMailer(
                        ReplayDirectoryBasedEmailSender(),
                        watchdogContainer.SignatureHeadersGenerator()),
                    new ClimeNotVirusMessageFactory(
                        new SendForAnalysisSettings
                        {
                            EmailAddress = "newvirus@vendor.example",
                            Subject = "Analysis of the attached quarantined message is requested",
                            Body = "Please analyse the attached message.",
                            StoreObjectInAttachmentName = "ObjectToAnalyze"
                        }),
                    new ClimeNotSpamMessageFactory(
                        new SendClaimNotSpamForAnalysisSettings
                        {
                            EmailAddress = "notspam@vendor.example",
                            Subject = "Spam false positive from RENVILIA",
                            Body =
                                $"Application: {resourceProvider().GetString_Common_ProductName()}.\n" +
                                $"Build: {watchdogContainer.CommonContainer.ProductVersion()}.\n" +
                                "The attached message was incorrectly classified as spam.\n\n" +
                                "This notification was generated automatically upon the user's complaint.",
                            StoreObjectInAttachmentName = "original.eml",
                            HeadersAttachmentName = "headers.txt",
                        },
                        TypedMetadataParser()),
                    new MessageWithSignatureHeadersFactory(
                        watchdogContainer.SignatureHeadersGenerator(),
                        watchdogContainer.WatchdogLoggingContainer.NotificationsSenderAddressProvider(),
                        recipientNameResolverProvider.Invoke(),
                        resourceProvider()),
                    resourceProvider(),
                    BackupLogger()));

            // Loads the identity subset through the config manager when this factory runs.
            _productInstallationId = RegisterSingleton(
                () =>
                    watchdogContainer.ConfigurationContainer.ConfigManager().Load<IInstallationIdentitySubset>().
                        InstallationIdentifier);

            // Resolves each dependency in turn before building the facade, so invoking this
            // delegate pulls in the decorated metadata store, persistent object store, parser,
            // installation id and events manager.
            QuarantineBackupFacade = RegisterSingleton<IQuarantineBackupFacade>(
                () =>
                {
                    var metadataStoreFacadeInstance = metadataStoreFacade();
                    var persistentObjectStore = watchdogContainer.PersistentObjectStore();
                    var metadataParser = TypedMetadataParser();
                    Guid installationId = _productInstallationId();
                    var backupEventsManagerInstance = BackupEventsManager();

                    return new QuarantineBackupFacade(
                        metadataStoreFacadeInstance,
                        persistentObjectStore,
                        metadataParser,
                        watchdogContainer.CommonContainer.CurrentTimeProvider(),
                        installationId,
                        backupEventsManagerInstance);
                });

            // Built from the facade's MetadataProvider, so creating the presentation also creates
            // the facade and its metadata store chain.
            _backupPresentation = RegisterSingleton<IBackupPresentation>(
                () =>
                    new BackupPresentation(
                        QuarantineBackupFacade().MetadataProvider,
                        TypedMetadataParser(),
                        BackupEventsManager()));

            // Queued for eager creation. Through the dependencies above, this also builds the
            // backup facade and metadata store; the profile and server presentations wrap this
            // same presentation.
            eagerObjectsInitializer.Add(
                () => _backupPresentation());

            ProfileBackupPresentation = RegisterSingleton<IProfileBackupPresentation>(
                () =>
                    new ProfileBackupPresentation(
                        _backupPresentation(),
                        watchdogContainer.ConfigurationContainer.ProfileStatusProvider()));

            ServerBackupPresentation = RegisterSingleton<IServerBackupPresentation>(
                () =>
                    new ServerBackupPresentation(
                        _backupPresentation(),
                        watchdogContainer.ServerFqdn()));

            // Shared by BackupObjectSender and BackupDailyCleaner. Its ConfigSettings is set from
            // the persisted backup configuration when the factory runs.
            var backupServiceFactory = RegisterSingleton(
                () => new BackupServiceFactory(
                          QuarantineBackupFacade())
                      {
                          ConfigSettings = _backupServiceConfiguration()
                      });

            // Deletion goes only through the facade's MetadataCleaner.
            BackupObjectDeleter = RegisterSingleton(
                () => new BackupObjectDeleter(
                          QuarantineBackupFacade().MetadataCleaner));

            BackupObjectSender = RegisterSingleton(
                () => new BackupObjectSender(
                          backupServiceFactory(),
                          backupObjectMailer(),
                          BackupEventsManager(),
                          resourceProvider(),
                          BackupLogger()));

            // The almost-full warning uses fill bounds 90 and 100, and its resource string is
            // formatted with the percent value the reporter passes in.
            BackupAlmostFullLogger = RegisterSingleton<ITask>(
                () => CreateBackupFullnessReporter(
                          BackupStoreEvent.BackupIsAlmostFull,
                          percent =>  resourceProvider().GetString_Backup_StoreIsAlmostFullWarning(percent),
                          90,
                          100));

            // The full error uses 100 as its lower bound and UInt32.MaxValue as its upper bound,
            // so a reported fill such as 150 still falls inside the range. The percent argument is
            // discarded because the error text takes none.
            BackupFullLogger = RegisterSingleton<ITask>(
                () => CreateBackupFullnessReporter(
                          BackupStoreEvent.BackupIsFull,
                          _ => resourceProvider().GetString_Backup_StoreIsFullError(),
                          100,
                          UInt32.MaxValue));

            // Daily cleanup works through the same service factory, and therefore the same
            // configuration, as the object sender.
            BackupDailyCleaner = RegisterSingleton<ITask>(
                () => new BackupCleaner(
                          backupServiceFactory()));

            // The first lambda reads this same field; the second supplies the one-hour default
            // that ReplayDirectoryProvider receives as its recache period.
            _recacheReplyDirectoryPeriod = RegisterOverridableSingleton(() => _recacheReplyDirectoryPeriod,
                                                                        () => TimeSpan.FromHours(1));

            // Assigned last, yet backupObjectMailer depends on it through the property read inside
            // its factory. The directory provider also receives the watchdog's time provider and
            // kernel logger.
            ReplayDirectoryBasedEmailSender = RegisterSingleton(
                () => new ReplayDirectoryBasedEmailSender(
                    new ReplayDirectoryProvider(
                        _recacheReplyDirectoryPeriod(),
                        watchdogContainer.CommonContainer.CurrentTimeProvider(),
                        watchdogContainer.KernelLogger()),
                    new MimeCopier()));
        }

        public Func<TypedMetadataParser> TypedMetadataParser { get; }
        public Func<IComponentLogger<BackupLogEventType>> BackupLogger { get; }
        public Func<QuarantineBackupAdaptersEventManager> BackupEventsManager { get; }

        public Func<ITask> BackupDailyCleaner { get; }
        
        public Func<ITask> BackupAlmostFullLogger { get; }
        public Func<ITask> BackupFullLogger { get; }

        public Func<IBackupObjectDeleter> BackupObjectDeleter { get; }
        public Func<IBackupObjectSender> BackupObjectSender { get; }

        public Func<IProfileBackupPresentation> ProfileBackupPresentation { get; }
        public Func<IServerBackupPresentation> ServerBackupPresentation { get; }
        /// <summary>
        /// Exposes the private field, so it returns the same delegate that the profile, server and
        /// fullness registrations use.
        /// </summary>
        public Func<IBackupPresentation> BackupPresentation => _backupPresentation;
        public Func<IQuarantineBackupFacade> QuarantineBackupFacade { get; }
        
        public Func<ReplayDirectoryBasedEmailSender> ReplayDirectoryBasedEmailSender { get; }

        /// <summary>
        /// Builds a new parameter object on each call. The reactive tests logger is created for the
        /// given component name every time, while the facade, parser, time provider and object
        /// store come from the shared registrations.
        /// </summary>
        public BackuperParameters CreateBackuperParameters(
            string reactiveTestsComponentName, 
            IComponentLogger logger)
        { 
            return new BackuperParameters(
                    _watchdogContainer.ConfigurationContainer.ExchangeServerEnvironment(),
                    _watchdogContainer.ConfigurationContainer.ConfigManager(),
                    _watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<BackupLogEventType>(
                        reactiveTestsComponentName),
                    _watchdogContainer.ObjectStoreContainer.ObjectStore(),
                    QuarantineBackupFacade(),
                    TypedMetadataParser(),
                    _watchdogContainer.CommonContainer.CurrentTimeProvider(),
                    _watchdogContainer.AcceptedDomainsProvider());
        }

        /// <summary>
        /// Combines the shared presentation, configuration, fullness logger, resource provider and
        /// installation id with the caller's event, message factory and fill-percentage bounds.
        /// Both fullness tasks are built here, each with its own bounds.
        /// </summary>
        private BackupFullnessReporter CreateBackupFullnessReporter(
            BackupStoreEvent reportedEvent,
            Func<string, string> getReportedMessage,
            uint lowestReportableFillPercentage,
            uint highestReportableFillPercentage) =>
                    new BackupFullnessReporter(
                      _backupPresentation(),
                      _backupServiceConfiguration(),
                      _backupFullnessLogger(),
                      _watchdogContainer.CommonContainer.ResourceProvider(),
                      reportedEvent,
                      getReportedMessage,
                      lowestReportableFillPercentage, 
                      highestReportableFillPercentage,
                      _productInstallationId());
    }
}
