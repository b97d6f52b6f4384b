/*
 * Wires the antivirus bases update pipeline as a graph of lazily evaluated factories, built from a
 * watchdog container and from injected factories for process controllers and tasks. Each
 * dependency is a Func, most of them wrapped by RegisterSingleton, and it runs only when something
 * calls it, so a lambda may read a field or property that the constructor assigns further down.
 * The exposed TransactionalAntivirusUpdater is built from parameters holding a
 * TransactionalUpdateController. That controller's own parameters gather the persisted status
 * updater, the transaction manager, the smoke testers, the read/write guard, the bases status and
 * the modules applier. One bases backuper serves both transaction managers, and one updated
 * modules installer serves both the backuper and the modules applier.
 */
using System;
using System.Linq.Expressions;
using BusinessRules.Scanning.Logging;
using Common.Licensing;
using Common.Logging;
using Common.Notifications;
using Enterprise.Common;
using Enterprise.Common.Collections;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Services;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Common.Utilities;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Licensing;
using Enterprise.Logging;
using Enterprise.Logging.ComponentLogging;
using Enterprise.Scheduling;
using Enterprise.Scheduling.Managing;
using Enterprise.Scheduling.Remote;
using Enterprise.Updater.Tasks;
using Enterprise.Updater.Tasks.Interfaces;
using Enterprise.Updater.Tasks.UpdaterTransactions;
using Enterprise.UpdaterFacade.UpdaterServices;
using Renvilia.Containers.Watchdog;
using Renvilia.Ksc.Integration;
using Updater.BusinessRules.SecurityForExchange;

namespace Renvilia.Containers
{
    public sealed class AntivirusCommonUpdaterContainer : WatchdogContainerBase, IAntivirusCommonUpdaterContainer
    {
        /// <summary>
        /// Assigned only further down in the constructor but read inside the AntivirusBasesBackuper
        /// lambda. This works only because that lambda is not invoked before the assignment has
        /// run.
        /// </summary>
        private readonly Func<IComponentIdAwareComponentLogger<BasesBackuperEvents>> _antivirusBasesBackuperLogger;
        /// <summary>
        /// Assigned last in the constructor and invoked from the AntivirusBasesStatusUpdater
        /// lambda, which is registered before it. Any call to that updater must therefore come
        /// after construction finishes.
        /// </summary>
        private readonly Func<BasesConsistencyLogger<IAntivirusUpdateStatusSubset>> _basesConsistencyLogger;

        /// <summary>
        /// The constructor body only builds and registers lambdas and never invokes one directly,
        /// so no service object is created here. The order of statements matters only for fields
        /// and properties that lambdas read when they are called.
        /// </summary>
        public AntivirusCommonUpdaterContainer(
            ILiteContainerContentManager container, 
            WatchdogContainer watchdogContainer,
            Func<IProgressReporter> updaterTask,
            Func<IBasesSmokeTester> antivirusScannerBasesSmokeTester,
            Func<IQuerableTaskFactory> createUpdaterTaskFactory,
            Func<IProcessServiceInstanceController> updaterOutprocController, 
            Func<IProcessServiceInstanceController> antivirusOutprocController,
            Func<IProcessServiceInstanceController> licensingOutprocController,
			Func<IProcessServiceInstanceController> ksnSenderOutprocController,
            Func<IProcessServiceInstanceController[]> commonNativePdkOutprocControllers)
		: base(container, watchdogContainer)
        {
            // These local factories go back to watchdogContainer on every call and are not
            // registered as singletons themselves.
            Func<ILogger> logger = () => watchdogContainer.WatchdogLoggingContainer.Logger();
            Func<EventRegistry> eventRegistry = () => watchdogContainer.StartupContainer.LoggerEventsContainer.LoggerEventRegistry();
            Func<IPathResolver> dataPathResolver = () => watchdogContainer.DataPathResolver();
            Func<IFileOperator> updateModulesFileOperator = () => watchdogContainer.UpdateModulesFileOperator();
            Func<IStoppable> serviceStopper = () => watchdogContainer.ServiceStopper();

            // The backup and corrupted folders are paths resolved relative to the data path
            // resolver, alongside the bases folder registered below.
            Func<string> antivirusBasesBackupFolder = 
                RegisterSingleton(() => dataPathResolver().Resolve(@"bases\av\backup\"));
            Func<string> antivirusCorruptedBasesFolder =
                RegisterSingleton(() => dataPathResolver().Resolve(@"bases\av\corrupted\"));

            Func<ILicensingStatusRefresher> licensingStatusRefresher = () => watchdogContainer.LicensingStatusRefresher();
            Func<IResourceProvider> resourceProvider = () => watchdogContainer.CommonContainer.ResourceProvider();

            // The same guard instance is handed to TerminalBaseProperties, the transactional
            // controller parameters and BasesStatusUpdater. All three therefore coordinate through
            // one read/write lock object.
            AntivirusBasesGuard = container.RegisterSingleton<IReadWriteGuard>(() => new ReadWriteGuard());
            Func<string> antivirusBasesFolder =
                RegisterSingleton(() => dataPathResolver().Resolve(@"bases\av\bases\"));

            Func<string> updateModulesBackupFolder = 
                RegisterSingleton(() => dataPathResolver().Resolve(@"temp\modules32_backup"));

            // Both the bases backuper and UpdatedModulesApplier call this factory, so they receive
            // the same installer. The installer uses the bases folder twice: as an argument of its
            // own and again for the crypto SSL module provider.
            Func<UpdatedModulesInstaller> updatedModulesInstaller = RegisterSingleton(() =>
                new UpdatedModulesInstaller(
                    watchdogContainer.WatchdogLoggingContainer.SupportInformationLogger(),
                    watchdogContainer.CommonContainer.InstallationPath(),
                    antivirusBasesFolder(),
                    updateModulesBackupFolder(),
                    UpdatingModulesProvider.CreateProviderWithCryptoSslModule(
                        watchdogContainer.CommonContainer.XmlSerializerProvider(),
                        antivirusBasesFolder()),
                    updateModulesFileOperator()));

            AntivirusBasesBackuper =
                RegisterSingleton(() =>
                {
                    // The file operator is rooted at the same relative path as
                    // antivirusBasesFolder, but it is built through the resolver directly on each
                    // construction.
                    var fileOperator = new FileOperator(dataPathResolver(), watchdogContainer.WatchdogLoggingContainer.SupportInformationLogger(), @"bases\av\bases\");
                    return new StorageAwareBasesBackuper(new BasesBackuperArguments(
                        fileOperator,
                        antivirusBasesFolder(),
                        antivirusBasesBackupFolder(),
                        antivirusCorruptedBasesFolder(),
                        serviceStopper(),
                        _antivirusBasesBackuperLogger(),
                        updatedModulesInstaller()));

                });

            // Log lines go through the "Updater" component and get the "(Antivirus) " prefix; the
            // persisted status updater, the transactional updater and the consistency logger all
            // share this one logger.
            Func<PrefixingComponentLogger> antivirusUpdaterLogger = RegisterSingleton(() =>
                new PrefixingComponentLogger(
                    new ComponentLogger(
                        logger(),
                        eventRegistry(),
                        "Updater"),
                    "(Antivirus) "));
            _antivirusBasesBackuperLogger = RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<BasesBackuperEvents>("Antivirus"));

            Func<IComponentIdAwareComponentLogger<UpdaterTransactionManagerEvents>> antivirusUpdaterTransactionManagerLogger = RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<UpdaterTransactionManagerEvents>("Antivirus"));
            
            // Used for update transactions: on rollback it reloads the updater, antivirus and
            // licensing out-of-process controllers through a single aggregated performer.
            AntivirusUpdaterTransactionManager = RegisterSingleton<IUpdaterTransactionManager>(() => new AntivirusUpdaterTransactionManager(
                AntivirusBasesBackuper(),
                new AggregatedRollbackActionsPerformer(new IRollbackActionsPerformer[]
                {
                    new AggregatedProcessReloaderOnRollback(
                        new IProcessServiceInstanceController[]
                        {
                            updaterOutprocController(),
                            antivirusOutprocController(),
                            licensingOutprocController(),
                        })
                }),
                watchdogContainer.ConfigurationContainer.ConfigManager(),
                antivirusUpdaterTransactionManagerLogger()));
            
            // Shares the backuper, config manager and logger with the manager above. Because its
            // process reloader gets an empty controller array, a rollback through it restarts no
            // processes.
            AntivirusUpdaterTransactionOnServiceStartRollbacker = RegisterSingleton<IUpdaterTransactionManager>(() => new AntivirusUpdaterTransactionManager(
                AntivirusBasesBackuper(),
                new AggregatedProcessReloaderOnRollback(EmptyArray<IProcessServiceInstanceController>.Instance),
                watchdogContainer.ConfigurationContainer.ConfigManager(),
                antivirusUpdaterTransactionManagerLogger()));

            // The final true argument goes to BasesStatus unchanged. TerminalBaseProperties reads
            // the bases folder under AntivirusBasesGuard together with the bases operations of the
            // updater facade.
            Func<BasesStatus> antivirusBasesStatus = RegisterSingleton(()=>new BasesStatus(
                new TerminalBaseProperties(
                    AntivirusBasesGuard(),
                    watchdogContainer.UpdaterFacadeContainer.AntivirusUpdaterContainer.AntivirusBasesOperations(),
                    antivirusBasesFolder()),
                watchdogContainer.SupportInformationLogger(), true));
            // Exposes the same singleton BasesStatus instance through the IBasesStatus interface.
            AntivirusBasesStatus = () => antivirusBasesStatus();
            // AntivirusBasesStatusUpdater is read when this lambda runs, not when it is
            // registered. It has to be assigned, which happens further down, before the smoke
            // tester is first built.
            Func<LicensingSmokeTester> licensingSmokeTester = RegisterSingleton(() => new LicensingSmokeTester(
                AntivirusBasesStatusUpdater(), 
                licensingStatusRefresher(),
                watchdogContainer.BaseLicensingContainer.LicensingStatusProvider()));
            // Stores the injected factory unchanged. Because the property has a setter and is read
            // inside the aggregated tester lambda, any replacement assigned before that tester is
            // first built is the one that gets used.
            AntivirusScannerBasesSmokeTester = antivirusScannerBasesSmokeTester;
            Func<IComponentIdAwareComponentLogger<AggregatedBasesSmokeTesterEvents>> antivirusBasesSmokeTesterLogger = RegisterSingleton(() =>
                watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<AggregatedBasesSmokeTesterEvents>("Antivirus"));
            // Combines the licensing smoke tester and the scanner bases smoke tester, in that
            // order, under one logger. The logger is resolved before the array is created.
            Func<AggregatedBasesSmokeTester> antivirusBasesSmokeTester = RegisterSingleton(() =>
            {
                var currentAntivirusBasesSmokeTesterLogger = antivirusBasesSmokeTesterLogger();
                return new AggregatedBasesSmokeTester(new IBasesSmokeTester[]
                {
                    licensingSmokeTester(),
                    AntivirusScannerBasesSmokeTester()
                },
                currentAntivirusBasesSmokeTesterLogger);
            });

            Func<IPersistedBasesStatusUpdater> antivirusPersistedBasesStatusUpdater = RegisterSingleton<IPersistedBasesStatusUpdater>(() => 
                new PersistedBasesStatusUpdater<IAntivirusUpdateStatusSubset>(
                    antivirusUpdaterLogger(),
                    watchdogContainer.CommonContainer.CurrentTimeProvider(),
                    watchdogContainer.ConfigurationContainer.ConfigManager()));

            UpdatedModulesApplier = RegisterSingleton(() => new UpdatedModulesApplier(
                updatedModulesInstaller()));

            Func<IComponentIdAwareComponentLogger<UpdaterOutprocControllersReloadManagerEvents>> antivirusReloadManagerLogger =
                RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<UpdaterOutprocControllersReloadManagerEvents>("Antivirus"));

            // The same antivirusBasesStatus instance fills two consecutive constructor parameters.
            // The reload list holds the antivirus, licensing and KSN sender controllers plus the
            // native PDK controllers, and leaves out the updater controller used in the rollback
            // list above.
            Func<TransactionalUpdateControllerParameters> antivirusTransactionalUpdateControllerParameters = RegisterSingleton(() =>new TransactionalUpdateControllerParameters(
                antivirusPersistedBasesStatusUpdater(),
                resourceProvider(),
                AntivirusUpdaterTransactionManager(),
                antivirusBasesSmokeTester(),
                watchdogContainer.UpdaterFacadeContainer.AntivirusUpdaterContainer.AntivirusUpdaterService(),
                antivirusUpdaterLogger(),
                antivirusReloadManagerLogger(),
                AntivirusBasesGuard(),
                antivirusBasesStatus(),
                antivirusBasesStatus(),
                new TransactionalAntivirusUpdaterEventsHandler(watchdogContainer.UpdaterFacadeContainer.LoggingUpdaterService()),
                UpdatedModulesApplier(),
                new[]
                {
                    antivirusOutprocController(),
					licensingOutprocController(),
					ksnSenderOutprocController()
                }, commonNativePdkOutprocControllers()));

            Func<TransactionalUpdateController> antivirusUpdateController = RegisterSingleton(() => new TransactionalUpdateController(
                antivirusTransactionalUpdateControllerParameters()));
            // The literal "AntivirusUpdater" is passed through as the first parameter. The
            // controller built above is the last argument, which completes the chain that
            // TransactionalAntivirusUpdater exposes.
            Func<TransactionalUpdaterParameters> antivirusTransactionalUpdaterParameters = RegisterSingleton(() => new TransactionalUpdaterParameters(
                "AntivirusUpdater",
                watchdogContainer.ConfigurationContainer.ConfigManager(),
                watchdogContainer.BaseLicensingContainer.LicensingStatusProvider(),
                antivirusPersistedBasesStatusUpdater(),
                watchdogContainer.LicensingStatusRefresher(),
                resourceProvider(),
                antivirusUpdaterLogger(),
                antivirusUpdateController()));

            TransactionalAntivirusUpdater = RegisterSingleton(() => new TransactionalUpdater(
                antivirusTransactionalUpdaterParameters()));

            // Wraps the injected updater task in a LicensingBlacklistedTask, together with the
            // blacklisting notifier, the licensing status provider and the resource provider.
            BasesUpdater = RegisterSingleton<ITask>(() =>
            {
                INotifier notifier = watchdogContainer.LicensingNotificationContainer.LicensingBlacklistedNotifier();
                IProgressReporter updater = updaterTask();
                return new LicensingBlacklistedTask(
                    notifier,
                    watchdogContainer.BaseLicensingContainer.LicensingStatusProvider(),
                    updater,
                    resourceProvider());
            });
            UpdaterTaskFactory = RegisterSingleton(createUpdaterTaskFactory);
            AntivirusBasesStatusUpdater = Container.RegisterSingleton(()
                    =>
                {
                    // Invokes the consistency logger factory and discards the result. This makes
                    // that factory run before the status updater is constructed each time this
                    // lambda executes.
                    _basesConsistencyLogger();
                    return new BasesStatusUpdater<IAntivirusUpdateStatusSubset>(
                        watchdogContainer.ConfigurationContainer.ConfigManager(),
                        watchdogContainer.KernelLogger(),
                        antivirusBasesStatus(),
                        AntivirusBasesGuard(),
                        watchdogContainer.ConfigurationContainer.SubsetTypeManager());
                });

            // The first argument reads the field lazily, so it yields the factory only after this
            // assignment completes. The configurer registers item.UpdateStatus as a persisted
            // property and passes false as the second argument.
            _basesConsistencyLogger = watchdogContainer.RegisterSingletonWithPersistenceManager<BasesConsistencyLogger<IAntivirusUpdateStatusSubset>, BasesConsistencyLogger<IAntivirusUpdateStatusSubset>>(
                () => _basesConsistencyLogger,
                () => new BasesConsistencyLogger<IAntivirusUpdateStatusSubset>(antivirusUpdaterLogger()),
                (configurer, item) =>
                {
                    configurer.AddPersistedProperty(() => item.UpdateStatus, false);
                });

        }

        public Func<IReadWriteGuard> AntivirusBasesGuard { get; }

        public Func<IUpdaterTransactionManager> AntivirusUpdaterTransactionManager { get; }
        public Func<IUpdaterTransactionManager> AntivirusUpdaterTransactionOnServiceStartRollbacker { get; }

        public Func<IProgressReporter> TransactionalAntivirusUpdater { get; }
        public Func<IBasesStatus> AntivirusBasesStatus { get; }
        public Func<ITask> BasesUpdater { get; }
        public Func<IQuerableTaskFactory> UpdaterTaskFactory { get; }
        public Func<IUpdateStatusSubsetRefresher> AntivirusBasesStatusUpdater { get; }
        /// <summary>
        /// Setters let these factories be replaced after construction. Lambdas that read a property
        /// through this instance pick up the new value when they run, while lambdas that captured
        /// it in a local do not.
        /// </summary>
        public Func<IBasesSmokeTester> AntivirusScannerBasesSmokeTester { get; set; }
        public Func<IBasesBackuper> AntivirusBasesBackuper { get; set; }
        public Func<IUpdatedModulesApplier> UpdatedModulesApplier { get; set; }

        /// <summary>
        /// Each call creates a new ComponentInstallationServices. These three properties share no
        /// instance with each other or between calls.
        /// </summary>
        public Func<IGroupInstallerService> AntivirusGroupInstallerService { get; } = () => new ComponentInstallationServices();

        public Func<IComponentsInitializerService> AntivirusComponentsInitializerService { get; } = () => new ComponentInstallationServices();

        public Func<ISelfDefenderService> AntivirusBasesSelfDefenderService { get; } = () => new ComponentInstallationServices();
    }
}
