/*
 * Builds the antispam scanning side on top of a shared out-of-process service container that runs
 * Antispam.OutprocScanner.exe. A memory usage policy is registered first, and the out-of-process
 * container reads it through a deferred lambda. The engine reloader, the antispam scanner and the
 * MIME parser are then registered as wrappers over that container's instance controller and
 * service pools. The MIME parser is replaced by a null implementation when a special behaviour
 * flag disables the URL parser.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.Ksn;
using Enterprise.Common.Logging.ExecutionContext;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Scanning;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Common.Utils;
using Enterprise.Containers;
using Enterprise.Eka.Interfaces.ZufLight;
using Enterprise.Scanning.Antispam;
using Enterprise.Scheduling.Managing;
using Enterprise.Scheduling.Managing.TaskFactories;
using Enterprise.Updater.Tasks;
using Enterprise.Updater.Tasks.Scheduling;
using Enterprise.Updater.Tasks.UpdaterTransactions;
using InterceptorContext.Containers;
using Renvilia.Containers.Watchdog;
using Watchdog.Implementation.Scheduling;
using TaskRunningResult = Enterprise.Scheduling.Managing.TaskRunningResult;
using Updater.BusinessRules.SecurityForExchange;
using InterceptorContext;
using InterceptorContext.ContentReputation;
using InterceptorContext.MessageProperties;
using Enterprise.Common.Logging.Reactive;
using ExecutionContext = Enterprise.Common.Logging.ExecutionContext.ExecutionContext;
using Enterprise.Containers.Watchdog.InprocScannerSettings;
using Enterprise.Scanning.Antivirus.AntibacteriaScanner.Processor;
using Enterprise.Common.Configuration.Subsets;
using Enterprise.Updater.Tasks.Statistics;
using Enterprise.Configuration.Subsets.UpdatingSubsets;
using Enterprise.Configuration.Storage;
using Enterprise.Licensing.Eka;
using Enterprise.Scheduling.Managing.TaskFactories.PublishPeriodTasks;
using BusinessRules.Antivirus;
using BusinessRules.Antivirus.Singletons;
using Enterprise.Common.Utils.Base;
using Common.Configuration;
using InterceptorContext.ReloadingBases;
using Enterprise.Scanning.Common.ScanningExceptions;
using InterceptorContext.ExternalApi.Handlers;
using Common.Configuration.Subsets;
using Enterprise.Common.SettingsStorage.Configuration;
using Common.UserScanExclusion;
using Common;
using InterceptorContext.ExternalApi;
using Enterprise.Common.ApplicationLogging.KeyValueLogger;
using Common.ApplicationLogging;
using Enterprise.Updater.Tasks.Updating;
using Enterprise.Common.Threading.AsyncWork;
using Enterprise.Common.Threading.AsyncWork.Writing;
using Common.ApplicationLogging.Messages;
using Enterprise.Common.Configuration.Subsets.FileExcludesAndRestrictionsSubset;
using Enterprise.Common.ApplicationLogging.Messages;
using Enterprise.Common.SettingsStorage.Configuration.ScanSettings.PuslSettings;
using Enterprise.Installation.Scanning.Common.Dashboard;

namespace Renvilia.Containers.Antispam
{
	public sealed class AntispamScannerFacadeContainer : LiteContainerBase, IAntispamScannerFacadeContainer
	{
		public AntispamScannerFacadeContainer(
			ILiteContainerContentManager container,
			IEagerObjectsInitializer eagerObjectsInitializer,
			WatchdogContainer watchdogContainer,
			Func<IReadWriteGuard> basesGuard)
			: base(container)
		{
			// The first lambda reads the property only when it is invoked, so it sees the delegate
			// assigned by this very statement; GetKasScannerPolicy supplies the default policy.
			// This statement comes before the outprocess container is created, so the lambda
			// passed to it further down finds the property already set even if it runs during
			// creation.
			AntispamMemoryUsageLimitationPolicy = container.RegisterOverridableSingleton(() => AntispamMemoryUsageLimitationPolicy, RenviliaMemoryUsageLimitationPolicyFactory.GetKasScannerPolicy);

			// "Antispam" and the executable name identify the scanner process; the other arguments
			// supply its settings, memory policy, timeout behaviour, guard and failure reporting.
			AntispamCommonOutprocServiceFacadeContainer = RenviliaOutprocServiceFacadeContainer.CreateCommonContainer(
				container,
				eagerObjectsInitializer,
				watchdogContainer,
				() => watchdogContainer.CommonContainer.CurrentTimeProvider(),
				basesGuard,
				"Antispam",
				"Antispam.OutprocScanner.exe",
				new AntispamOutprocServiceFacadeSettings(),
				() => AntispamMemoryUsageLimitationPolicy(),
				() => OutprocTimeoutBehaviour.NotApplicable,
				() => new NotSynchronizingGuard(),
				() => new SpecificComponentFailureStatisticsSender(watchdogContainer.KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender(), FailedComponentId.AntivirusBasesFailure),
				null,
				false, false);

			// Reloading the engine goes through the same instance controller that runs the scanner
			// process, so the reloader and the scanners act on one process.
			EngineReloader = RegisterSingleton<IEngineReloader>(() => new Enterprise.Scanning.Common.ScannerProcessAdapter(AntispamCommonOutprocServiceFacadeContainer.ServiceInstanceController()));			

			// Requests are taken from the out-of-process pool of IAntispamScanner services by the
			// pool adapter, which also uses the controller and the support logger;
			// TimeoutHandlingAntispamScanner wraps the adapter, so callers only see the outer
			// scanner.
			AntispamScanner = RegisterSingleton<IAntispamScanner>(() => new TimeoutHandlingAntispamScanner(new Enterprise.Scanning.Antispam.Adapters.AntispamScannerAdapterForPool(AntispamCommonOutprocServiceFacadeContainer.GetServicePool<IAntispamScanner>(false), AntispamCommonOutprocServiceFacadeContainer.ServiceOutprocControllerWithState(), watchdogContainer.SupportInformationLogger())));
			// The flag is read when the factory runs, not when the container is built. The cast to
			// IMimeParser gives both branches of the conditional a common type; without it, the
			// two concrete adapter types could not be combined.
			MimeParser = RegisterSingleton<IMimeParser>(() =>
				(!SpecialBehaviourInfoProvider.IsKasUrlParserDisabled) ? new Enterprise.Scanning.Antispam.Adapters.MimeParserAdapterForPool(AntispamCommonOutprocServiceFacadeContainer.GetServicePool<IMimeParser>(false), AntispamCommonOutprocServiceFacadeContainer.ServiceOutprocControllerWithState(), watchdogContainer.SupportInformationLogger()) : new Enterprise.Scanning.Antispam.NullMimeParser() as IMimeParser);
		}

		public Func<IAntispamScanner> AntispamScanner { get; private set; }
		public Func<IMimeParser> MimeParser { get; private set; }
		public CommonOutprocServiceFacadeContainer AntispamCommonOutprocServiceFacadeContainer { get; private set; }
		public Func<IEngineReloader> EngineReloader { get; private set; }
		public Func<MemoryUsageLimitationPolicy> AntispamMemoryUsageLimitationPolicy { get; private set; }
	}

	public sealed class AntispamOutprocServiceFacadeSettings : CommonOutprocServiceFacadeSettings
	{
		public AntispamOutprocServiceFacadeSettings()
		{
			// Allows the scanner process up to three minutes to terminate; every other setting
			// keeps the base class defaults.
			ServiceTerminationTimeout = TimeSpan.FromMinutes(3);
		}
	}
}
