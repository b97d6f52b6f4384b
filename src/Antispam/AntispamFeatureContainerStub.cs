using System;
using Enterprise.Common;
using Enterprise.Common.Logging;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Common.Utils;
using Enterprise.Configuration.Storage;
using Enterprise.Scanning.Antispam;
using Enterprise.Scanning.Antivirus.AntibacteriaScanner;
using Enterprise.Scanning.Antivirus.AntibacteriaScanner.Processor;
using Enterprise.Scheduling.Managing;
using Enterprise.Scheduling.Managing.TaskFactories;
using Enterprise.Updater.Tasks;
using Enterprise.Updater.Tasks.UpdaterTransactions;
using InterceptorContext;
using InterceptorContext.ContentReputation;
using InterceptorContext.Containers;
using InterceptorContext.MessageProperties;
using Renvilia.Containers.Watchdog;
using Updater.BusinessRules.SecurityForExchange;
using Watchdog.Implementation.Scheduling;

namespace Renvilia.Containers.Antispam
{
	public sealed class AntispamFeatureContainerStub: LiteContainerBase, IAntispamFeatureContainer
	{
		/// <summary>
		/// Only the time provider and the execution context manager are taken from
		/// watchdogContainer. BasesGuard and the core message processor go through the inherited
		/// RegisterSingleton; every other member is registered directly on the container parameter.
		/// </summary>
		public AntispamFeatureContainerStub(ILiteContainerContentManager container, WatchdogContainer watchdogContainer)
			: base(container)
		{
			BasesGuard = RegisterSingleton(() => new NotSynchronizingGuard());
			AntispamTaskFactory = container.RegisterSingleton(()=>new StaticTaskFactory());
			AntispamScheduleProvider = container.RegisterSingleton(() => new AntispamUpdaterScheduleProvider(watchdogContainer.CommonContainer.CurrentTimeProvider()));
			// The two subset properties each get their own registration of the same null provider
			// type, so they are backed by separate registrations rather than one shared one.
			GroupExpandedAntispamUserScanExclusionsSubsetProvider = container.RegisterSingleton<ISubsetStorage>(() => new Common.UserScanExclusion.NullGroupExpandedUserScanExclusionsProvider());
			GroupExpandedAntispamMassMailReceiversWhitelistSubsetProvider = container.RegisterSingleton<ISubsetStorage>(() => new Common.UserScanExclusion.NullGroupExpandedUserScanExclusionsProvider());
			// As with the subset providers, the transaction manager and the start-up rollbacker
			// are registered separately, each with a NothingDoingTransactionManager.
			AntispamUpdaterTransactionManager = container.RegisterSingleton<IUpdaterTransactionManager>(() => new NothingDoingTransactionManager());
			AntispamUpdaterTransactionOnServiceStartRollbacker = container.RegisterSingleton<IUpdaterTransactionManager>(() => new NothingDoingTransactionManager());
			ContentReputationStatisticsProvider = container.RegisterSingleton<Common.Dashboard.IContentReputationStatisticsProvider>(() => new Common.Dashboard.ContentReputationStatisticsProviderStub());

			// The core processor is held only in this local delegate and is not exposed as a
			// property; it is reached solely through the transport processor built on the next
			// line.
			Func<IMessageProcessor<IAntispamTransportMessage>> antispamMessageProcessorCore = RegisterSingleton<IMessageProcessor<IAntispamTransportMessage>>(() => new AntispamMessageProcessorStub());
			// The core delegate is invoked inside the lambda, so the core is fetched only when the
			// transport processor itself is built. The empty publisher and empty result logger
			// mean this wrapper emits no interceptor events or result logs, and any call that
			// reaches the core throws NotSupportedException.
			AntispamMessageProcessor = container.RegisterSingleton<IAntispamTransportProcessor>(() => new BusinessRules.Antispam.AntispamTransportProcessor(antispamMessageProcessorCore(), new EmptyReactiveEventPublisher<InterceptorEvents>(), watchdogContainer.CommonContainer.ExecutionContextManager(), new EmptyMessageProcessingResultLogger()));
			
			// Both checkers report the module as not working, so diagnostics show antispam and
			// antiphishing as failing rather than absent.
			AntispamScannerChecker = container.RegisterSingleton<Common.Configuration.Diagnostics.IModuleChecker>(() => new AntispamScannerCheckerStub());
			AntiphishingScannerChecker = container.RegisterSingleton<Common.Configuration.Diagnostics.IModuleChecker>(() => new AntiphishingScannerCheckerStub());

			ContentReputationService = container.RegisterSingleton<IContentReputationService>(() => new ContentReputationServiceStub());
			AntispamBasesStatusUpdater = container.RegisterSingleton<IUpdateStatusSubsetRefresher>(()=> new AntispamUpdateStatusSubsetRefresherStub());
			AntispamOutprocController = container.RegisterSingleton<IProcessServiceInstanceController>(()=> new Enterprise.Common.Services.ProcessServiceInstanceControllerStub());
			AntiphishingOutprocController = container.RegisterSingleton<IProcessServiceInstanceController>(()=> new Enterprise.Common.Services.ProcessServiceInstanceControllerStub());

			AntispamScannerSmokeTester = container.RegisterSingleton<IAntispamScannerSmokeTester>(() => new AntispamScannerSmokeTesterStub());
			MelnotecAntiphishingScanner = container.RegisterSingleton<BusinessRules.Antispam.Antiphishing.IMelnotecAntiphishingScanner>(() => new MelnotecAntiphishingScannerStub());
		}
		public Func<StaticTaskFactory> AntispamTaskFactory { get; private set; }
		public Func<AntispamUpdaterScheduleProvider> AntispamScheduleProvider { get; private set; }
		public Func<ISubsetStorage> GroupExpandedAntispamUserScanExclusionsSubsetProvider { get; private set; }
		public Func<ISubsetStorage> GroupExpandedAntispamMassMailReceiversWhitelistSubsetProvider { get; private set; }
		public Func<IUpdaterTransactionManager> AntispamUpdaterTransactionManager { get; private set; }
		public Func<IUpdaterTransactionManager> AntispamUpdaterTransactionOnServiceStartRollbacker { get; private set; }
		public Func<Common.Dashboard.IContentReputationStatisticsProvider> ContentReputationStatisticsProvider { get; private set; }
		public Func<IAntispamTransportProcessor> AntispamMessageProcessor { get; private set; }
		public Func<Common.Configuration.Diagnostics.IModuleChecker> AntispamScannerChecker { get; private set; }
		public Func<Common.Configuration.Diagnostics.IModuleChecker> AntiphishingScannerChecker { get; private set; }
		public Func<BusinessRules.Antispam.Antiphishing.IMelnotecAntiphishingScanner> MelnotecAntiphishingScanner { get; private set; }
		public Func<IAntispamScannerSmokeTester> AntispamScannerSmokeTester { get; private set; }

		public Func<IContentReputationService> ContentReputationService { get; private set; }
		public Func<IUpdateStatusSubsetRefresher> AntispamBasesStatusUpdater { get; private set; }
		public Func<IProcessServiceInstanceController> AntispamOutprocController { get; private set; }
		public Func<IProcessServiceInstanceController> AntiphishingOutprocController { get; private set; }

		private sealed class AntispamMessageProcessorStub : IMessageProcessor<IAntispamTransportMessage>
		{
			public ProcessResult Process(MessageContext<IAntispamTransportMessage> context)
			{
				// Any message passed down to the core processor fails here with
				// NotSupportedException instead of receiving a ProcessResult.
				throw new NotSupportedException();
			}
		}
		public Func<Enterprise.Common.Threading.IReadWriteGuard> BasesGuard { get; private set; }
		/// <summary>
		/// These five members are not registered with the container, and each call to one of them
		/// builds a new ComponentInstallationServices instance, which serves all five interfaces.
		/// </summary>
		public Func<IGroupInstallerService> AntispamGroupInstallerService { get; } = () => new ComponentInstallationServices();
		public Func<IGroupInstallerService> AntiphishingGroupInstallerService { get; } = () => new ComponentInstallationServices();
		public Func<IBasesUpdaterService> AntispamBasesUpdaterService { get; } = () => new ComponentInstallationServices();
		public Func<ISelfDefenderService> AntispamSelfDefenderService { get; } = () => new ComponentInstallationServices();
		public Func<IFolderNamesProvider> AntiphishingFolderNamesProvider { get; } = () => new ComponentInstallationServices();

		private class AntispamScannerCheckerStub : Common.Configuration.Diagnostics.IModuleChecker
		{
			public void FillDiagnosticsData(Configuration.SecurityForExchange.Diagnostics.IModuleDiagnosticsSubset diagnosticsSubset)
			{
				// Only this one flag is set; the rest of the diagnostics subset is left untouched.
				diagnosticsSubset.IsModuleWorkingCorrectly = false;
			}
		}
		/// <summary>
		/// Adds nothing and inherits FillDiagnosticsData, so antiphishing diagnostics are also
		/// marked as not working.
		/// </summary>
		private sealed class AntiphishingScannerCheckerStub: AntispamScannerCheckerStub
		{
		}

		private sealed class ContentReputationServiceStub : IContentReputationService
		{
			public MessageContentReputationAnalyzingResult AnalyzeMessageContentReputation(Guid quarantineId)
			{
				// Whatever the quarantine id, the result tells the caller to skip the message, so
				// no reputation analysis happens.
				return MessageContentReputationAnalyzingResult.CreateToSkipMessage();
			}
		}


		private sealed class AntispamUpdateStatusSubsetRefresherStub : IUpdateStatusSubsetRefresher
		{
			/// <summary>
			/// Deliberately does nothing, so a refresh request leaves the stored bases status
			/// unchanged.
			/// </summary>
			public void UpdateBasesStatus()
			{
			}
		}
		

		private class AntispamScannerSmokeTesterStub : IAntispamScannerSmokeTester
		{
			public AntispamScanResult ScanTestMessageForSpam()
			{
				// The smoke test always reports Error, so a check of the scanner never passes.
				return AntispamScanResult.Error;
			}
		}

		private class MelnotecAntiphishingScannerStub : BusinessRules.Antispam.Antiphishing.IMelnotecAntiphishingScanner
		{
			public ProcessResult ScanUrlWithWmufCheckerOnly(string url)
			{
				// Every URL check fails, whatever URL is given.
				return ProcessResult.Failed;
			}
			public ProcessResult ScanWithHeuristics(AntispamTransportMessageProperties message, Guid contentId)
			{
				// Heuristic scanning likewise returns Failed without looking at the message or the
				// content id.
				return ProcessResult.Failed;
			}
		}
	}
}
