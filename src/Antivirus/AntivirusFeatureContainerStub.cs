using System;
using System.Runtime.Remoting.Messaging;
using BusinessRules.Antivirus.EwsBackgroundScanning;
using Common.Configuration.Diagnostics;
using Configuration.SecurityForExchange.Antivirus.EwsBackgroundScanning;
using Configuration.SecurityForExchange.Diagnostics;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Scheduling;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Configuration.Storage.FileStorage;
using Enterprise.Configuration.Subsets.Avira;
using Enterprise.ObjectStore.FileOperations;
using Enterprise.ObjectStore.MemoryOperations.MemoryOperations;
using Enterprise.Updater.Tasks.UpdaterTransactions;
using BusinessRules.Antivirus;
using BusinessRules.Antivirus.Vsapi;
using InterceptorContext;
using Enterprise.Common.Logging.ExecutionContext;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Localizing;
using Enterprise.Common.Services;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.Subsets;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.ObjectStore;
using Enterprise.Scheduling;
using Enterprise.Scheduling.Configuration;
using Enterprise.Scheduling.Managing;
using Enterprise.Scheduling.Managing.TaskFactories;
using Enterprise.Scheduling.Remote;
using Enterprise.Updater.Tasks;
using Enterprise.Updater.Tasks.AntiVirus;
using Enterprise.Updater.Tasks.Settings;
using Enterprise.Updater.Tasks.UpdaterTransactions.TransactionSteps;
using Enterprise.Updater.Tasks.UpdaterTransactions.TransactionSteps.BasesDownloaders.BasesDownloaderCreator;
using Enterprise.Updater.Tasks.UpdaterTransactions.TransactionSteps.BasesDownloaders.BasesDownloaderCreator.Http;
using Enterprise.Updater.Tasks.UpdaterTransactions.TransactionSteps.BasesDownloaders.BasesStorageDestinationCalculator;
using Enterprise.Updater.Tasks.UpdaterTransactions.TransactionSteps.BasesDownloaders.WritableBasesStorage;
using Enterprise.Updater.Tasks.UpdaterTransactions.TransactionSteps.BasesUpdaters;
using Enterprise.Updater.Tasks.UpdaterTransactions.TransactionSteps.BasesUpdaters.StandardBasesUpdater;
using Enterprise.Updater.Tasks.UpdaterTransactions.TransactionSteps.BasesUpdaters.StandardBasesUpdater.ReadableBasesProvider;
using Enterprise.Updater.Tasks.UpdaterTransactions.TransactionSteps.RollbaskUpdates.RollbackBasesUpdater;
using Updater.BusinessRules.SecurityForExchange.Antivirus;

namespace Renvilia.Containers.Antivirus
{
	using Renvilia.Containers.Watchdog;
    using Configuration.SecurityForExchange;
    using Configuration.SecurityForExchange.Configuration;

	public class AntivirusFeatureContainerStub : LiteContainerBase, IAntivirusFeatureContainer
	{
		public AntivirusFeatureContainerStub(ILiteContainerContentManager container, 
                                             WatchdogContainer watchdogContainer)
			: base(container)
		{
			// Kept as a lambda so that the watchdog's configuration container is consulted only
			// when one of the settings storage factories below actually runs, not while this
			// constructor executes.
			Func<SubsetTypeManager> subsetTypeManager = () => watchdogContainer.ConfigurationContainer.SubsetTypeManager();
            // Built with the parameterless constructor, so no task descriptions are supplied,
            // unlike the notification container's factory, which lists the updating and background
            // scanning tasks.
            AntivirusTaskFactory = RegisterSingleton(() => new StaticTaskFactory());

            // The empty TaskSchedule array means the provider is given no schedules, only the
            // watchdog's current time provider; the background scanning provider further down is
            // built the same way.
            AntivirusUpdaterScheduleProvider = RegisterSingleton<IScheduleProvider>(() => new ScheduleProvider(watchdogContainer.CommonContainer.CurrentTimeProvider(), new TaskSchedule[0]));
            // Each of the three subset storages below is a separate registration that calls its
            // own SettingsStorageStub constructor, all built from the same deferred subset type
            // manager lookup.
            GroupExpandedAntivirusUserScanExclusionsSubsetProvider = RegisterSingleton<ISubsetStorage>(() => new Configuration.SecurityForExchange.Storage.SettingsStorageStub(subsetTypeManager()));

            AttachmentFilteringRuleBasedGroupExpandedUsersScanSettingsProvider = RegisterSingleton<ISubsetStorage>(() => new Configuration.SecurityForExchange.Storage.SettingsStorageStub(subsetTypeManager()));

			GroupExpandedBulkMessagesFilteringSettingsProvider = RegisterSingleton<ISubsetStorage>(() => new Configuration.SecurityForExchange.Storage.SettingsStorageStub(subsetTypeManager()));

			// Used as the rollbacker for updater transactions on service start; the registered
			// manager is the NothingDoingTransactionManager.
			AntivirusUpdaterTransactionOnServiceStartRollbacker = RegisterSingleton<IUpdaterTransactionManager>(() => new NothingDoingTransactionManager());
            AntivirusBackgroundScanningScheduleProvider = RegisterSingleton<IScheduleProvider>(() => new ScheduleProvider(watchdogContainer.CommonContainer.CurrentTimeProvider(), new TaskSchedule[0]));
            // Diagnostics from this checker come from ModuleCheckerStub, which marks the module as
            // working without inspecting anything.
            AntivirusScannerChecker = RegisterSingleton<IModuleChecker>(() => new ModuleCheckerStub());

            // The core is registered on its own, and the wrapper below obtains it by calling this
            // factory inside its own lambda; FilterAction.Block is the action passed to the
            // emergency processor.
            var antivirusVsapiProcessorCore = RegisterSingleton(() => new EmergencyAntivirusMailboxProcessor(FilterAction.Block));
            // The wrapper receives the registered core, an empty event publisher and an empty
            // result logger, with the watchdog's execution context manager as the only dependency
            // taken from outside.
            AntivirusVsapiProcessor = RegisterSingleton<IAntivirusVsapiProcessor>(() => new AntivirusVsapiProcessor(
                antivirusVsapiProcessorCore(), new EmptyReactiveEventPublisher<InterceptorEvents>(),
                watchdogContainer.CommonContainer.ExecutionContextManager(),
                new InterceptorContext.Containers.EmptyMessageProcessingResultLogger()
                ));
            // Same arrangement as the VSAPI processor: the stub core is built with
            // FilterAction.Block and handed to the transport processor wrapper through this
            // factory.
            var antivirusTransportProcessorCore = RegisterSingleton<IMessageProcessor<IAntivirusTransportMessage>>(() => new AntivirusTransportProcessorStub(FilterAction.Block));
            AntivirusTransportProcessor = RegisterSingleton<IAntivirusTransportProcessor>(() => new AntivirusTransportProcessor(
                antivirusTransportProcessorCore(), new EmptyReactiveEventPublisher<InterceptorEvents>(),
                watchdogContainer.CommonContainer.ExecutionContextManager(),
                new InterceptorContext.Containers.EmptyMessageProcessingResultLogger()
                ));
            AntivirusBasesSmokeTester = RegisterSingleton<IBasesSmokeTester>(() => new BasesSmokeTesterStub());
            AntivirusOutprocController = RegisterSingleton<IProcessServiceInstanceController>(() => new ProcessServiceInstanceControllerStub());

            AntivirusVersionSettingsUpdater = RegisterSingleton<IProgressReporter>(() => new ProgressReporterStub());
            PublicFolderListProvider = RegisterSingleton(() => new PublicFolderListProviderStub());
        }
        /// <summary>
        /// Every property below is assigned exactly once in the constructor and exposes the factory
        /// rather than the object, so callers invoke it to obtain the instance.
        /// </summary>
        public Func<StaticTaskFactory> AntivirusTaskFactory { get; private set; }
        public Func<IScheduleProvider> AntivirusUpdaterScheduleProvider { get; private set; }
        public Func<ISubsetStorage> GroupExpandedAntivirusUserScanExclusionsSubsetProvider { get; private set; }
        public Func<ISubsetStorage> AttachmentFilteringRuleBasedGroupExpandedUsersScanSettingsProvider { get; private set; }
        public Func<ISubsetStorage> GroupExpandedBulkMessagesFilteringSettingsProvider { get; private set; }
        public Func<IUpdaterTransactionManager> AntivirusUpdaterTransactionOnServiceStartRollbacker { get; private set; }
        public Func<IScheduleProvider> AntivirusBackgroundScanningScheduleProvider { get; private set; }
        public Func<IModuleChecker> AntivirusScannerChecker { get; private set; }
        public Func<IAntivirusVsapiProcessor> AntivirusVsapiProcessor { get; private set; }
        public Func<IAntivirusTransportProcessor> AntivirusTransportProcessor { get; private set; }
        public Func<IBasesSmokeTester> AntivirusBasesSmokeTester { get; private set; }
        public Func<IProcessServiceInstanceController> AntivirusOutprocController { get; private set; }
        public Func<IProgressReporter> AntivirusVersionSettingsUpdater { get; private set; }
        public Func<IPublicFolderListProvider> PublicFolderListProvider { get; private set; }

        /// <summary>
        /// Fills only IsModuleWorkingCorrectly on the subset it is given and sets no other
        /// diagnostics field.
        /// </summary>
        private class ModuleCheckerStub:IModuleChecker
        {
            public void FillDiagnosticsData(IModuleDiagnosticsSubset diagnosticsSubset)
            {
                diagnosticsSubset.IsModuleWorkingCorrectly = true;
            }
        }

        /// <summary>
        /// Adds no behavior of its own; it exists to pass the fallback action to
        /// EmergencyMessageProcessor for transport messages.
        /// </summary>
        private class AntivirusTransportProcessorStub : EmergencyMessageProcessor<IAntivirusTransportMessage>
        {
            public AntivirusTransportProcessorStub(FilterAction fallbackObjectAction)
                : base(fallbackObjectAction)
            {
            }
        }

        /// <summary>
        /// Implements both IProgressReporter and ITask, but it is registered only as
        /// IProgressReporter; Execute and TryAbort do nothing.
        /// </summary>
        private class ProgressReporterStub : IProgressReporter, ITask
        {
            public void Execute(TaskStartReason taskStartReason)
            {
            }

            public void TryAbort()
            {
            }

            public object ReportProgress()
            {
                // Allocates a new ProgressInfo with 0 on every call instead of returning shared
                // state, so repeated calls carry the same value.
                return new ProgressInfo(0);
            }
        }
    }
}
