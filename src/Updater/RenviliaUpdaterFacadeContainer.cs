/*
 * Wires up the updater side of the service as a set of lazily created singletons, each exposed as
 * a Func delegate registered on the shared lite container. The constructor only registers
 * factories; lambdas capture this, so a factory may read a field assigned further down, as long as
 * nothing invokes it before the constructor returns. Antivirus, antispam and antiphishing each get
 * bases parameters, bases operations and updater-service arguments, and all three share the common
 * updater service from UpdaterFacadeContainer. The retranslation controller mirrors bases into a
 * local folder and is built at startup through the eagerly initialized distribution settings
 * applier.
 */
using System;
using System.Linq;
using Enterprise.Common;
using Enterprise.Common.Ksn;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Common.Utilities;
using Enterprise.Configuration;
using Enterprise.Containers;
using Enterprise.Containers.Updater;
using Enterprise.Updater.Tasks;
using Enterprise.UpdaterFacade.DistributedSourceAddressResolver;
using Enterprise.UpdaterFacade.UpdaterServices;
using Enterprise.UpdaterFacade.UpdaterServices.Adapters;
using Renvilia.Containers.Watchdog;
using Updater.BusinessRules.SecurityForExchange.BasesDistribution;
using Updater.BusinessRules.SecurityForExchange.UpdaterServices;

namespace Renvilia.Containers.Updater
{
	public sealed class RenviliaUpdaterFacadeContainer : LiteContainerBase
	{
		/// <summary>
		/// Holds a factory, not a value; calling it returns the registered singleton, so reading a
		/// field before the constructor assigns it would fail, while calling it inside a later-run
		/// lambda works.
		/// </summary>
		private readonly Func<DistributedSourceAddressResolver> _distributedSourceAddressResolver;
		private readonly Func<ComponentsRetranslationConfiguration> _antispamComponentsRetranslationConfiguration;
		private readonly Func<ComponentsRetranslationConfiguration> _antiphishingComponentsRetranslationConfiguration;
		private readonly Func<ComponentsRetranslationConfiguration> _antivirusComponentsRetranslationConfiguration;
		private readonly Func<TimeSpan> _antivirusMirrorUpdateInterval;
		private readonly Func<TimeSpan> _overallMirrorUpdateInterval;
		private readonly Func<BasesDistributionSettingsApplier> _basesDistributionSettingsApplier;
		private readonly Func<string> _mirrorFolder;
		private readonly Func<string> _antispamBasesFolder;
		private readonly Func<string> _antivirusBasesFolder;
		private readonly Func<IBasesOperations> _antivirusBasesOperations;
		private readonly Func<IBasesOperations> _antispamBasesOperations;
		private readonly Func<IBasesOperations> _antiphishingBasesOperations;
		private readonly Func<IBasesRetranslator> _basesRetranslator;
		private readonly Func<BasesParametersWithInstructionSet> _antispamBasesParameters;
		private readonly Func<BasesParametersWithInstructionSet> _antivirusBasesParameters;
		private readonly Func<BasesParametersWithInstructionSet> _antiphishingBasesParameters;

		public RenviliaUpdaterFacadeContainer(
			ILiteContainerContentManager container,
			IEagerObjectsInitializer eagerObjectsInitializer,
			WatchdogContainer watchdogContainer)
			: base(container)
		{
			// This non-synchronizing guard goes only to the out-of-process service container; the
			// retranslation controller gets its own new SynchronizingGuard instead.
			Func<IReadWriteGuard> lockerFactory = RegisterSingleton<IReadWriteGuard>(() => new NotSynchronizingGuard());
			// Builds the container that manages the separate "Updater" process; a timeout of that
			// process is treated as a fatal error, and component failures are reported under the
			// UpdaterService failure id.
			var outprocServiceFacadeContainer = RenviliaOutprocServiceFacadeContainer.CreateCommonContainer(
				container,
				eagerObjectsInitializer,
				watchdogContainer,
				() => watchdogContainer.CommonContainer.CurrentTimeProvider(),
				lockerFactory,
				"Updater",
				"Renvilia.Updater.exe",
				() => OutprocTimeoutBehaviour.FatalError,
				() => new SpecificComponentFailureStatisticsSender(
					watchdogContainer.KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender(),
					Enterprise.Eka.Interfaces.ZufLight.FailedComponentId.UpdaterService),
				null,
				false);
			// Delegates to the out-of-process container on each call, so callers get whatever
			// instance controller that container registered.
			UpdaterServiceInstanceController = () => outprocServiceFacadeContainer.ServiceInstanceController();
			_distributedSourceAddressResolver = RegisterSingleton(() => new DistributedSourceAddressResolver("http://{0}/ksebases"));

			// Must be created before any factory that calls CommonUpdaterFacadeContainer runs,
			// since those lambdas dereference this property.
			CommonUpdaterFacadeContainer = new UpdaterFacadeContainer(
				container,
				outprocServiceFacadeContainer,
				() => watchdogContainer.SupportInformationLogger());

			// The antivirus arguments are built only when the antivirus container asks for them,
			// by which time _antivirusBasesParameters and _antivirusBasesOperations from later
			// lines are assigned.
			AntivirusUpdaterContainer = new AntivirusUpdaterContainer(
				container,
				() => GetUpdaterServiceArguments<Configuration.SecurityForExchange.Antivirus.IAntivirusUpdaterTaskSubset2>(
					watchdogContainer,
					() => _antivirusBasesParameters(),
					() => _antivirusBasesOperations()));

			// Overridable singletons receive a delegate reading their own field; the default here
			// is five minutes.
			_overallMirrorUpdateInterval = RegisterOverridableSingleton(() => _overallMirrorUpdateInterval, () => TimeSpan.FromMinutes(5));
			_mirrorFolder = RegisterOverridableSingleton(() => _mirrorFolder, () => watchdogContainer.DataPathResolver().Resolve(@"bases\mirror\"));
			// Resolving this singleton creates the retranslator, all three component
			// configurations and the logging updater service, and picks the existing bases folder
			// through the deployment check at that moment, not at construction.
			BasesRetranslationController = RegisterSingleton(() => new BasesRetranslationController(
				_basesRetranslator(),
				watchdogContainer.CommonContainer.CurrentTimeProvider(),
				new[]
				{
					_antispamComponentsRetranslationConfiguration(),
					_antivirusComponentsRetranslationConfiguration(),
					_antiphishingComponentsRetranslationConfiguration()
				},
				LoggingUpdaterService(),
				_mirrorFolder(),
				GetExistingBasesFolder(watchdogContainer),
				new SynchronizingGuard(),
				watchdogContainer.ConfigurationContainer.ConfigManager(),
				CommonUpdaterFacadeContainer.BasesInformationService(),
				_distributedSourceAddressResolver(),
				watchdogContainer.BaseLicensingContainer.LicensingStatusProvider(),
				watchdogContainer.BaseLicensingContainer.LicensingKeyDataProvider(),
				watchdogContainer.UpdaterLogger()));

			// Logger tagged with the "Updater" component, shared by the retranslator below.
			Func<IComponentIdAwareComponentLogger<BasesDistributionEvents>> basesDistributionLogger =
				RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<BasesDistributionEvents>("Updater"));

			// Resolves the same relative mirror path as _mirrorFolder but as its own registration,
			// so overriding _mirrorFolder does not change the folder the retranslator uses.
			Func<string> retranslationMirrorDirectory = RegisterSingleton(() => watchdogContainer.DataPathResolver().Resolve(@"bases\mirror\"));

			Func<DistributedSourceAddressResolver> distributedSourceAddressResolver = RegisterSingleton(() => new DistributedSourceAddressResolver("http://{0}/ksebases"));
			Func<TempFoldersManager> updaterTempFoldersManager = RegisterSingleton(() => new TempFoldersManager(watchdogContainer.DataPathResolver().Resolve(@"temp\updater"), watchdogContainer.KernelLogger(), watchdogContainer.TimePollingDelayedJobExecuter()));
			_basesRetranslator = RegisterSingleton<IBasesRetranslator>(() => new BasesRetranslator(watchdogContainer.GeneralExecuter(), retranslationMirrorDirectory(), updaterTempFoldersManager().TempFolderPath, distributedSourceAddressResolver(), basesDistributionLogger()));
			_antispamComponentsRetranslationConfiguration = RegisterSingleton(() => new ComponentsRetranslationConfiguration(watchdogContainer.CommonRenviliaUpdaterContainer.AntispamUpdateComponents()));
			_antiphishingComponentsRetranslationConfiguration = RegisterSingleton(() => new ComponentsRetranslationConfiguration(watchdogContainer.CommonRenviliaUpdaterContainer.AntiphishingUpdateComponents()));
			// Default of one hour, applied only to the antivirus retranslation configuration;
			// antispam and antiphishing configurations are built without an interval.
			_antivirusMirrorUpdateInterval = RegisterOverridableSingleton(() => _antivirusMirrorUpdateInterval, () => TimeSpan.FromHours(1));
			_antivirusComponentsRetranslationConfiguration = RegisterSingleton(
				() => new ComponentsRetranslationConfiguration(
					watchdogContainer.CommonRenviliaUpdaterContainer.AntivirusUpdateComponents(),
					_antivirusMirrorUpdateInterval()));

			// Each default wraps the matching bases parameters in an adapter; overriding one of
			// these replaces only that component's operations.
			_antivirusBasesOperations = RegisterOverridableSingleton(() => _antivirusBasesOperations, () => CreateBasesOperations(_antivirusBasesParameters()));
			_antispamBasesOperations = RegisterOverridableSingleton(() => _antispamBasesOperations, () => CreateBasesOperations(_antispamBasesParameters()));
			_antiphishingBasesOperations = RegisterOverridableSingleton(() => _antiphishingBasesOperations, () => CreateBasesOperations(_antiphishingBasesParameters()));

			// Bound to the task named "updateRetranslationMirror", so a settings change can start
			// that mirror update task.
			Func<MirrorUpdateStarterOnConfigurationChange> mirrorUpdateStarterOnConfigurationChange = Container.RegisterSingleton(() => new MirrorUpdateStarterOnConfigurationChange(
				watchdogContainer.TaskManager().GetTaskOperator("updateRetranslationMirror")));

			// The applier's BasesDistributionSettings property is persisted through the
			// persistence manager; creating the applier forces creation of the retranslation
			// controller.
			_basesDistributionSettingsApplier = watchdogContainer.RegisterSingletonWithPersistenceManager(
				() => _basesDistributionSettingsApplier,
				() => new BasesDistributionSettingsApplier(BasesRetranslationController(), mirrorUpdateStarterOnConfigurationChange()),
				(configurer, item) =>
					configurer.AddPersistedProperty(() => item.BasesDistributionSettings));

			// Adds the applier to eager initialization so that persisted distribution settings
			// reach the controller at startup instead of on first use.
			eagerObjectsInitializer.Add(() => _basesDistributionSettingsApplier());

			// Wraps the common updater service so update calls are logged through the updater
			// logger with localized resources.
			LoggingUpdaterService = RegisterSingleton(() => new LoggingUpdateServiceDecorator(
				CommonUpdaterFacadeContainer.UpdaterService(),
				watchdogContainer.UpdaterLogger(),
				watchdogContainer.CommonContainer.ResourceProvider()));

			// Not a singleton: each call builds a fresh argument set, reading configuration lazily
			// through the delegates inside it.
			Func<UpdaterServiceArguments> antispamUpdaterArguments = () => GetUpdaterServiceArguments<Configuration.SecurityForExchange.Updates.IAntispamUpdaterTaskSubset>(
				watchdogContainer,
				() => _antispamBasesParameters(),
				() => _antispamBasesOperations());

			// Reads its source settings from the same antispam updater task subset as the antispam
			// arguments, with antiphishing parameters and operations.
			Func<UpdaterServiceArguments> antiphishingUpdaterArguments = () => GetUpdaterServiceArguments<Configuration.SecurityForExchange.Updates.IAntispamUpdaterTaskSubset>(
				watchdogContainer,
				() => _antiphishingBasesParameters(),
				() => _antiphishingBasesOperations());

			AntispamUpdaterService = RegisterSingleton<IUpdaterService>(() => new UpdaterService(antispamUpdaterArguments()));
			AntiphishingUpdaterService = RegisterSingleton<IUpdaterService>(() => new UpdaterService(antiphishingUpdaterArguments()));
			// Takes the operations from a newly built argument set once, on first resolution.
			AntispamBasesOperations = RegisterSingleton(() => antispamUpdaterArguments().BasesOperations);
			AntiphishingBasesOperations = RegisterSingleton(() => antiphishingUpdaterArguments().BasesOperations);

			_antispamBasesFolder = RegisterSingleton(() => watchdogContainer.DataPathResolver().Resolve(@"bases\as\bases\"));
			// Antispam bases use the Local instruction set, while antiphishing and antivirus use
			// Distribution.
			_antispamBasesParameters = RegisterSingleton(() => new BasesParametersWithInstructionSet(
				_antispamBasesFolder(), false, false, watchdogContainer.CommonRenviliaUpdaterContainer.AntispamUpdateComponents(), Enterprise.UpdaterFacade.BasesInstructionSet.Local, ""));

			_antiphishingBasesParameters = RegisterSingleton(() => new BasesParametersWithInstructionSet(
				watchdogContainer.DataPathResolver().Resolve(@"bases\ap\bases\"), false, false, watchdogContainer.CommonRenviliaUpdaterContainer.AntiphishingUpdateComponents(), Enterprise.UpdaterFacade.BasesInstructionSet.Distribution, ""));

			_antivirusBasesFolder = RegisterSingleton(() => watchdogContainer.DataPathResolver().Resolve(@"bases\av\bases\"));
			// Differs from the other two parameter sets only in its bases folder, components,
			// instruction set and in the third argument being true.
			_antivirusBasesParameters = RegisterSingleton(() => new BasesParametersWithInstructionSet(
				_antivirusBasesFolder(), false, true, watchdogContainer.CommonRenviliaUpdaterContainer.AntivirusUpdateComponents(), Enterprise.UpdaterFacade.BasesInstructionSet.Distribution, ""));

			BasesInformationService = () => CommonUpdaterFacadeContainer.BasesInformationService();

			// Loads an optional reactive-tests container by type name, passing this container as
			// its last constructor argument; it runs after every field above is assigned.
			Common.Containers.OptionalContainerLoader.Load(
				"Renvilia.Containers.ReactiveTests.Optional.UpdaterReactiveTestsContainer",
				new object[] { container, eagerObjectsInitializer, watchdogContainer, this });
		}

		public AntivirusUpdaterContainer AntivirusUpdaterContainer { get; set; }

		public Func<BasesRetranslationController> BasesRetranslationController { get; }

		public Func<IBasesOperations> AntispamBasesOperations { get; private set; }

		public Func<IUpdaterService> AntispamUpdaterService { get; set; }

		public Func<IBasesOperations> AntiphishingBasesOperations { get; private set; }

		public Func<IUpdaterService> AntiphishingUpdaterService { get; set; }

		public Func<IProcessServiceInstanceController> UpdaterServiceInstanceController { get; private set; }

		public Func<LoggingUpdateServiceDecorator> LoggingUpdaterService { get; }

		public Func<IBasesInformationService> BasesInformationService { get; }

		public UpdaterFacadeContainer CommonUpdaterFacadeContainer { get; }

		/// <summary>
		/// For example, if the deployment lists a component with id "Antispam", the controller gets
		/// the bases\as\bases\ folder; otherwise it gets bases\av\bases\.
		/// </summary>
		private string GetExistingBasesFolder(WatchdogContainer watchdogContainer)
		{
			if (IsAntispamFeatureInstalled(watchdogContainer.ConfigurationContainer.ConfigManager()))
			{
				return _antispamBasesFolder();
			}
			return _antivirusBasesFolder();
		}

		/// <summary>
		/// Loads deployment information on each call, so the answer follows the current
		/// configuration and the match on the id is exact and case-sensitive.
		/// </summary>
		private bool IsAntispamFeatureInstalled(Enterprise.Configuration.IConfigurationManager configurationManager)
		{
			Configuration.SecurityForExchange.IRenviliaDeploymentInformation deploymentInformation =
				configurationManager.Load<Configuration.SecurityForExchange.IRenviliaDeploymentInformation>();

			return deploymentInformation.Components.Any(component =>
				component.ComponentId == "Antispam");
		}

		/// <summary>
		/// The settings delegates call Load each time they run, so the service sees configuration
		/// changes; the loaded TUpdaterTaskSubset is cast to IUpdateSourceSettings, which throws
		/// InvalidCastException if the subset does not implement it.
		/// </summary>
		private UpdaterServiceArguments GetUpdaterServiceArguments<TUpdaterTaskSubset>(
			WatchdogContainer watchdogContainer,
			Func<BasesParametersWithInstructionSet> getBasesParameters,
			Func<IBasesOperations> getBasesOperations)
			where TUpdaterTaskSubset : Enterprise.Configuration.Subsets.Updates.IUpdaterTaskSettings
		{
			return new UpdaterServiceArguments(
				CommonUpdaterFacadeContainer.UpdaterService(),
				watchdogContainer.SchedulerDelayedJobExecuter,
				getBasesParameters,
				_distributedSourceAddressResolver(),
				watchdogContainer.BaseLicensingContainer.LicensingKeyDataProvider(),
				() => (Enterprise.Configuration.Subsets.Updates.IUpdateSourceSettings)watchdogContainer.ConfigurationContainer.ConfigManager().Load<TUpdaterTaskSubset>(),
				() => watchdogContainer.ConfigurationContainer.ConfigManager().Load<Enterprise.Configuration.Subsets.Miscellaneous.IProxySettings2>(),
				() => watchdogContainer.ConfigurationContainer.ConfigManager().Load<Enterprise.Configuration.Subsets.Updates.IUpdaterConnectionSettingsSubset3>(),
				getBasesOperations);
		}

		/// <summary>
		/// The adapter's parameters delegate returns the single object captured here, so later
		/// changes to the registered parameters singleton are not picked up.
		/// </summary>
		private IBasesOperations CreateBasesOperations(BasesParametersWithInstructionSet basesParameters)
		{
			return new BasesOperationsAdapter(
				CommonUpdaterFacadeContainer.BasesInformationService(),
				() => basesParameters);
		}
	}
}
