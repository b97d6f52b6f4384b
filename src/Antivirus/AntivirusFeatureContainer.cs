/*
 * Assembles the antivirus feature: it builds a shared AntivirusCommonFeatureContainer, then the
 * transport feature, then either the VSAPI feature or do-nothing replacements, and exposes their
 * parts as factory delegates on IAntivirusFeatureContainer. The common container must exist first,
 * because the transport and VSAPI containers take it as an argument and several subset providers,
 * the scanner checker and the outproc controller are drawn from it. The background scanning task
 * chosen by the VSAPI branch is handed to AntivirusNotification, which supplies the task factory
 * and the updater schedule provider. Most properties are registered through RegisterSingleton; a
 * few are plain lambdas that build on every call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Configuration.SecurityForExchange;
using Enterprise.Backup.MetadataStore.NetInteraction;
using Enterprise.Common;
using Enterprise.Common.Interop.Interfaces.Antivirus;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging.ExecutionContext;
using Enterprise.Common.Logging.Files;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Ksn;
using Enterprise.Common.Scheduling;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Configuration;
using Enterprise.Configuration.DeploymentInformation;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.Subsets.AntivirusUpdatesParametersSubset;
using Enterprise.Configuration.Subsets.DeploymentInformation;
using Enterprise.Configuration.Subsets.SupportInformation;
using Enterprise.Eka.Interfaces.ZufLight;
using Enterprise.Eka.Interfaces.Zuf;
using Enterprise.Eka.Reactive.WfoLocalizing;
using Enterprise.Eka.Reactive.Wfos;
using Enterprise.ObjectStore;
using Enterprise.Scanning.Common;
using Enterprise.Scheduling;
using Enterprise.Scheduling.Managing.TaskRuns;
using Enterprise.Scheduling.Managing.TaskFactories;
using Enterprise.Scheduling.Managing.TaskProcessing;
using Enterprise.Scheduling.Managing.TaskProcessing.TaskRequestQueues;
using Enterprise.Scheduling.Managing.TaskProcessing.TaskRequests;
using Enterprise.Scheduling.Managing.TaskProcessing.TaskRequestStores;
using Enterprise.Scheduling.Remote;
using Enterprise.Scheduling.TaskAggregates;
using Enterprise.Scheduling.TaskExecution;
using Enterprise.Updater.Tasks.UpdaterTransactions;
using Enterprise.Updater.Tasks.UpdaterTransactions.Wfos;
using Enterprise.UpdaterFacade.Common;
using BusinessRules.Antivirus.EwsBackgroundScanning;
using BusinessRules.Antivirus.Vsapi;
using BusinessRules.Antivirus.Vsapi.Reactive;
using BusinessRules.SecurityForExchange;
using BusinessRules.Settings.Subsets.AntivirusUpdatesParametersSubset;
using BusinessRules.Scanning.Common.Attachmens.Providers;
using InterceptorContext;
using InterceptorContext.Containers;
using InterceptorContext.Logging;
using Renvilia.Constants;
using Common.Configuration.Diagnostics;
using Enterprise.Configuration.Subsets.CACore;
using Renvilia.Containers.Watchdog;
using Renvilia.KscIntegration;

namespace Renvilia.Containers.Antivirus
{
	public sealed class AntivirusFeatureContainer : LiteContainerBase, IAntivirusFeatureContainer
	{
		/// <summary>
		/// Kept as a field because the registration lambdas below read it when they are invoked,
		/// not only during construction.
		/// </summary>
		private readonly AntivirusCommonFeatureContainer _antivirusCommonFeatureContainer;

		public AntivirusFeatureContainer(
			ILiteContainer container,
			IEagerObjectsInitializer eagerObjectsInitializer,
			WatchdogContainer watchdogContainer,
			IAntivirusCommonUpdaterContainer antivirusCommonUpdaterContainer,
			bool vsapiFeatureIsPresent)
			: base(container)
		{
			{
				// Built before everything else, since the transport and VSAPI containers receive
				// it and the smoke tester, subset providers, scanner checker, outproc controller
				// and version settings updater all come from it.
				this._antivirusCommonFeatureContainer = new AntivirusCommonFeatureContainer(container, watchdogContainer, eagerObjectsInitializer, antivirusCommonUpdaterContainer);
				this.AntivirusBasesSmokeTester = this._antivirusCommonFeatureContainer.AntivirusBasesSmokeTester;

				var transportFeatureContainer = new AntivirusTransportFeatureContainer(
					container,
					eagerObjectsInitializer,
					watchdogContainer,
					this._antivirusCommonFeatureContainer);

				// Filled by either branch and then passed to AntivirusNotification; it is a
				// factory, so no task is created here.
				Func<ITask> antivirusBackgroundScanningTask;

				// When this flag is false, every VSAPI-related member still gets a non-null
				// factory, backed by implementations that do nothing.
				if (vsapiFeatureIsPresent)
				{
					var vsapiFeature = new AntivirusVsapiFeatureContainer(container, watchdogContainer, eagerObjectsInitializer, this._antivirusCommonFeatureContainer);
					antivirusBackgroundScanningTask = vsapiFeature.AntivirusBackgroundScanningTask;
					// Only the schedule provider is registered as a singleton here; the task,
					// processor and folder list provider are taken over as the VSAPI container's
					// own delegates.
					this.AntivirusBackgroundScanningScheduleProvider = container.RegisterSingleton(() => vsapiFeature.AntivirusBackgroundScanningScheduleProviderImplementation());
					this.AntivirusVsapiProcessor = vsapiFeature.AntivirusVsapiProcessor;
					this.PublicFolderListProvider = vsapiFeature.PublicFolderListProvider;
				}
				else
				{
					// Each call yields a new NullTask, so AntivirusNotification still receives a
					// usable background scanning task factory.
					antivirusBackgroundScanningTask = () => new NullTask();
					this.AntivirusBackgroundScanningScheduleProvider = container.RegisterSingleton<IScheduleProvider>(() => new NoScheduleProvider());

					// Local factory used only by the lambda below; each call makes a fresh
					// NullAntivirusVsapiProcessor.
					Func<IMessageProcessor<IVsapiMessage>> antivirusVsapiProcessorCore = () => new NullAntivirusVsapiProcessor();

					// Not a singleton: each call builds a new AntivirusVsapiProcessor around the
					// null core, an empty event publisher and an empty result logger, so only the
					// execution context manager comes from the watchdog container.
					this.AntivirusVsapiProcessor = () =>
						new AntivirusVsapiProcessor(
							antivirusVsapiProcessorCore(),
							new EmptyReactiveEventPublisher<InterceptorEvents>(),
							watchdogContainer.CommonContainer.ExecutionContextManager(),
							new EmptyMessageProcessingResultLogger());

					// Each call returns a new PublicFolderListProviderStub.
					this.PublicFolderListProvider = () => new PublicFolderListProviderStub();
				}

				// Receives the background scanning task factory chosen above, either the VSAPI one
				// or the NullTask one.
				var antivirusNotification = new AntivirusNotification(container, eagerObjectsInitializer, watchdogContainer, antivirusCommonUpdaterContainer, antivirusBackgroundScanningTask);
				this.AntivirusTaskFactory = container.RegisterSingleton(() => antivirusNotification.AntivirusTaskFactory());
				this.AntivirusUpdaterScheduleProvider = container.RegisterSingleton(() => antivirusNotification.AntivirusUpdaterScheduleProviderImplementation());

				this.GroupExpandedAntivirusUserScanExclusionsSubsetProvider = container.RegisterSingleton(() => this._antivirusCommonFeatureContainer.GroupExpandedAntivirusUserScanExclusionsSubsetProviderImplementation());

				this.AttachmentFilteringRuleBasedGroupExpandedUsersScanSettingsProvider = container.RegisterSingleton(() => this._antivirusCommonFeatureContainer.AttachmentFilteringRuleBasedGroupExpandedUsersScanSettingsProviderImplementation());

				this.GroupExpandedBulkMessagesFilteringSettingsProvider = container.RegisterSingleton(() => this._antivirusCommonFeatureContainer.GroupExpandedBulkMessagesFilteringSettingsProviderImplementation());

				// Comes from the updater container passed in, not from the common feature
				// container.
				this.AntivirusUpdaterTransactionOnServiceStartRollbacker = container.RegisterSingleton(() => antivirusCommonUpdaterContainer.AntivirusUpdaterTransactionOnServiceStartRollbacker());

				this.AntivirusScannerChecker = container.RegisterSingleton(() => this._antivirusCommonFeatureContainer.AntivirusScannerChecker());

				// Taken over directly from the transport container, without another registration
				// here.
				this.AntivirusTransportProcessor = transportFeatureContainer.AntivirusTransportProcessor;

				// Wraps the scanner facade's outproc service controller in a decorator that also
				// receives the antivirus bases status from the updater container; registered
				// through this container's own RegisterSingleton rather than the container
				// argument.
				this.AntivirusOutprocController = this.RegisterSingleton(() =>
					new BasesStatusDependentProcessServiceInstanceControllerDecorator(
						this._antivirusCommonFeatureContainer.AntivirusScannerFacadeContainer.CommonOutprocServiceFacadeContainer.ServiceOutprocControllerWithState(),
						antivirusCommonUpdaterContainer.AntivirusBasesStatus()));

				// Plain lambda: each call asks the common container's delegate again, so whether
				// callers share one updater depends on that delegate.
				this.AntivirusVersionSettingsUpdater = () => this._antivirusCommonFeatureContainer.AntivirusVersionSettingsUpdater();
			}
		}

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
		/// Task used when the VSAPI feature is absent; Execute returns at once and TryAbort has
		/// nothing to stop.
		/// </summary>
		private class NullTask : ITask
		{
			#region Implementation of ITask

			public void Execute(TaskStartReason taskStartReason)
			{
			}

			public void TryAbort()
			{
			}

			#endregion
		}

		/// <summary>
		/// Always returns an empty sequence of schedules; Updated is declared for the interface,
		/// and nothing in this class ever raises it.
		/// </summary>
		private class NoScheduleProvider : IScheduleProvider
		{
			#region Implementation of IScheduleProvider

			public IEnumerable<TaskSchedule> TaskSchedules
			{
				get
				{
					return Enumerable.Empty<TaskSchedule>();
				}
			}

			public event Action Updated;

			#endregion
		}

		/// <summary>
		/// Core processor used without VSAPI: every message gets ProcessResult.Default and nothing
		/// else happens.
		/// </summary>
		private class NullAntivirusVsapiProcessor : IMessageProcessor<IVsapiMessage>
		{
			#region Implementation of IMessageProcessor<in IVsapiMessage>

			public ProcessResult Process(MessageContext<IVsapiMessage> context)
			{
				return ProcessResult.Default;
			}

			#endregion
		}
	}
}
