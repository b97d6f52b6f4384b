/*
 * Declares the watchdog container's members: child containers, singleton factories exposed as Func
 * delegates, and helpers that register singletons with a logging aspect or a persistence manager
 * and build component loggers. The helpers read other members at call time. The loggers need
 * WatchdogLoggingContainer and EventRegistry, and the persistence helpers need
 * ConfigurationContainer, so these must be set before the helpers run or the returned factories
 * are invoked. RegisterSettingsContainer loads a settings container through a batching persistence
 * manager whose downstream is narrowed to the container's domains only while it is first resolved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using BusinessRules.Scanning;
using BusinessRules.Scanning.AcceptedDomains;
using ClusterAwareness.Interfaces;
using Common.Containers;
using Common.Logging;
using Common.Scheduling;
using Common.Services;
using Common.ShutdownStatus;
using Configuration.SecurityForExchange.Notifications;
using Enterprise.Common;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Aop;
using Enterprise.Common.DatabaseAccess;
using Enterprise.Common.Licensing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.OutprocInfrastructure;
using Enterprise.Common.PerformanceCounters;
using Enterprise.Common.PostMortemDebugging;
using Enterprise.Common.ServiceInfrastructure;
using Enterprise.Common.Services;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Common.Threading.TimePollingExecutor;
using Enterprise.Common.Utilities;
using Enterprise.Configuration;
using Enterprise.Configuration.BatchLoading;
using Enterprise.Containers.Licensing;
using Enterprise.Logging;
using Enterprise.Logging.TraceListeners;
using Enterprise.Notifications.Transformation;
using Enterprise.ObjectStore;
using Enterprise.Scheduling;
using Enterprise.Statistics.Core;
using Enterprise.Updater.Tasks.Interfaces;
using ExchangeWebServicesMailSender;
using Renvilia.Containers.Antispam;
using Renvilia.Containers.Antivirus;
using Renvilia.Containers.Licensing;
using Renvilia.Containers.Updater;
using Renvilia.Containers.Watchdog.ExchangeStorages;
using Statistics.Reports;
using Statistics.Reports.Storage;



namespace Renvilia.Containers.Watchdog
{
	public sealed partial class WatchdogContainer : LiteContainerBase
	{
		/// <summary>
		/// Getter-only properties can be assigned only during construction, and private setters
		/// only from this class. SchedulerDelayedJobExecuter, DeadlockWatcher and EventLog have
		/// public setters, so outside code can replace them.
		/// </summary>
		public Func<IOutprocControllersReloader> NativePdkOutprocControllersReloader { get; }
		/// <summary>
		/// The list reference cannot change, but callers can still add or remove service factories
		/// through it.
		/// </summary>
		public IList<Func<PublishedService>> OptionalServices { get; }
		public StartupEnvironmentContainer StartupContainer { get; private set; }
		public ObjectStoreContainer ObjectStoreContainer { get; private set; }
		public CommonContainer CommonContainer { get; private set; }
		public WatchdogConfigurationContainer ConfigurationContainer { get; private set; }
		public WatchdogDashboardContainer WatchdogDashboardContainer { get; private set; }
		public IAntispamFeatureContainer AntispamFeatureContainer { get; private set; }
		public IAntivirusFeatureContainer AntivirusFeatureContainer { get; private set; }
		public Ksn.KsnSenderFacadeContainer KsnSenderFacadeContainer { get; private set; }
		public WatchdogLoggingContainer WatchdogLoggingContainer { get; private set; }
		public WatchdogStatisticsContainer WatchdogStatisticsContainer { get; private set; }
		public RenviliaUpdaterFacadeContainer UpdaterFacadeContainer { get; private set; }
		public LicensingNotificationContainer LicensingNotificationContainer { get; private set; }
		public ReactiveTestsDefaultContainer ReactiveTestsDefaultContainer { get; private set; }
		public IExchangeStoragesSettingsContainer ExchangeStoragesSettingsStorageContainer { get; private set; }
		public CommonRenviliaUpdaterContainer CommonRenviliaUpdaterContainer { get; private set; }
		public LicensingConsumptionContainer BaseLicensingContainer { get; private set; }
		public WatchdogBackupContainer WatchdogBackupContainer { get; private set; }
		public WatchdogTasksContainer WatchdogTasksContainer { get; private set; }
		public IAntivirusCommonUpdaterContainer AntivirusCommonUpdaterContainer { get; private set; }
		public RenviliaLicensingFacadeContainer LicensingFacadeContainer { get; private set; }
		public Ksc.KscIntegrationContainer KscIntegrationContainer { get; private set; }
		public Func<IPersistentStore> PersistentObjectStore { get; private set; }
		public Func<IDelayedJobExecuter> SchedulerDelayedJobExecuter { get; set; }
		public Func<ITimeoutingExecuter> TimeoutingExecuter { get; }
		public Func<IDatabaseConnectionFactory> SqlConnectionFactory { get; }
		public Func<IDeadlockWatcher> DeadlockWatcher { get; set; }
		public Func<ILicensingProvider> BaseLicensingProviderForUi { get; private set; }
		public Func<ILicensingStatusRefresher> LicensingStatusRefresher { get; private set; }
		public Func<ICrashDumpCreator> CrashDumpCreator { get; private set; }
		public Func<Common.Logging.EventRegistry> EventRegistry { get; }
		public Func<IPathResolver> DataPathResolver { get; }
		public Func<string> ServerHostName { get; }
		public Func<string> ServerFqdn { get; }
		public Func<IJobExecuter> GeneralExecuter { get; }
		public Func<IEventRiser> ReactiveTestsEventRiser { get; }
		public Func<ITicksCountProvider> PerformanceCountersTicksCountProvider { get; }
		public Func<IFileOperator> UpdateModulesFileOperator { get; }
		public Func<IUpdateModulesFilesProvider> UpdateModulesFilesProvider { get; }
		public Func<IStoppable> ServiceStopper { get; }
		public Func<ITemplateTransformer> TemplateTransformer { get; }
		public Func<IEventLogLogger> EventLog { get; set; }
		public Func<AntivirusScanningTaskEventsLogger> AntivirusBackgroundScanningTaskEventsLogger { get; }
		public Func<AntivirusScanningTaskEventsLogger> AntivirusOnDemandScanningTaskEventsLogger { get; }
		public Func<ConfigurableRollingFileTraceListener> WatchdogRollingFileTraceListener { get; }
		public Func<ITemplatedEmailFactory> TemplatedEmailFactory { get; }
		public Func<IJobExecuter> UpdaterExecuter { get; }
		public Func<IReportStorage> ReportStorage { get; }
		public Func<IReportSender> StatisticsReportSender { get; }
		public Func<IComponentIdAwareComponentLogger<LogEventType>> EmailSenderLogger { get; }
		public Func<IJobExecuter> EmailSenderExecuter { get; }
		public Func<IComponentLogger> UpdaterLogger { get; }
		public Func<ServiceEventPublisher> ServiceEventPublisher { get; }
		public Func<IComponentIdAwareComponentLogger> KernelLogger { get; }
		public Func<IVerboseLogger> VerboseKernelLogger { get; }
		public Func<ISupportInformationLogger> SupportInformationLogger { get; }
		public Func<ITaskManager> TaskManager { get; }
		public Func<ModelBasedReportTransformerParameters> ClusterAwareModelBasedReportTransformerParameters { get; }
		public Func<ModelBasedReportTransformerParameters> ClusterAgnosticModelBasedReportTransformerParameters { get; }
		public Func<IProviderFactory> RemoteProviderFactory { get; }
		public Func<IReportAreaDescriptorProvider> ReportAreaDescriptorProvider { get; }
		public Func<IExchangeClusterStatusProvider> ExchangeClusterStatusProvider { get; }
		public Func<ShutdownStatusManager> ShutdownStatusManager { get; }
		public Func<PerformanceCounterCategoriesManager> PerformanceCounterCategoriesManager { get; }
		public Func<IGroupMembersProvider> GroupMembersProvider { get; }
		public Func<IStatisticsDataCleaner> StatisticsCleaner { get; }
		public Func<IFallbackManager> LoggingFallbackManager { get; }
		public Func<SynchronizableJobExecuterFactory> SynchronizableJobExecuterFactory { get; }
		public Func<TimePollingDelayedJobExecuter> TimePollingDelayedJobExecuter { get; }
		public Func<IAcceptedDomainsProvider> AcceptedDomainsProvider { get; }
		public Func<IAntivirusBackgroundScanningRemoteTaskManager> AntivirusBackgroundScanningRemoteTaskManager { get; }
		public Func<IAntivirusOnDemandScanningRemoteTaskManager> AntivirusOnDemandScanningRemoteTaskManager { get; }
		public Func<SignatureHeadersValidator> SignatureHeadersValidator { get; }
		public Func<SignatureHeadersGenerator> SignatureHeadersGenerator { get; }
		public Func<IExchangeFolderHelper> ExchangeFolderHelper { get; }
		public Func<KsnSettingsAwareOutprocReloader> KsnSettingsAwareOutprocReloader { get; }
		public Func<IExchangeServiceFactory> ExchangeServiceFactory { get; }
		public Func<IProcessServiceInstanceController[]> CommonNativePdkUsingOutprocsControllers { get; }
		public Func<IProcessFailureEventSaver> ProcessFailureEventSaver { get; }
		/// <summary>
		/// These four containers are created by property initializers. They exist before any
		/// constructor body runs and, having no setter, are never replaced.
		/// </summary>
		public Configuration.SecurityForExchange.AntivirusSettingsNotification.AntivirusAntispamControllerContainer AntivirusAntispamControllerContainer { get; } = new Configuration.SecurityForExchange.AntivirusSettingsNotification.AntivirusAntispamControllerContainer();
		public CrashReportingDiagnosticsContainer CrashReportingDiagnosticsContainer { get; } = new CrashReportingDiagnosticsContainer();
		public CentralEventLoggerContainer CentralEventLoggerContainer { get; } = new CentralEventLoggerContainer();
		public BusinessRules.SecurityForExchange.AntiSpamFilterUpdateTaskExecuted.AntiSpamContainer AntiSpamContainer { get; } = new BusinessRules.SecurityForExchange.AntiSpamFilterUpdateTaskExecuted.AntiSpamContainer();
		/// <summary>
		/// This executor is also created eagerly. It is held only through the request-response
		/// executor interface.
		/// </summary>
		private BusinessRules.RequestResponse.IRequestResponseHandlerExecutor SocketRequestHandlerExecutorComposite { get; } = new BusinessRules.RequestResponse.RequestResponseHandlerExecutorComposite();
		/// <summary>
		/// The name is looked up again on every read, through CommonContainer.ResourceProvider().
		/// Reading it before CommonContainer is set throws NullReferenceException.
		/// </summary>
		private string ServiceName { get { return Enterprise.Common.Localizing.ResourcesStringsResourceProviderHelper.GetString_Installer_ServiceName(CommonContainer.ResourceProvider()); } }

		/// <summary>
		/// createObject and getLogger run only when the singleton is first built, and the result is
		/// then wrapped by AddLoggingAspect. WatchdogLoggingContainer is read at that moment, so it
		/// may be assigned after this call but must be set before the factory is first invoked.
		/// </summary>
		public Func<TInterface> RegisterLoggingSingleton<TInterface>(Func<TInterface> createObject, Func<IComponentIdAwareComponentLogger> getLogger)
		{
			return RegisterSingleton(() => WatchdogLoggingContainer.AddLoggingAspect(createObject(), getLogger()));
		}

		/// <summary>
		/// Returns the component-id-aware logger through the narrower interface. Each call builds a
		/// new logger; nothing is cached.
		/// </summary>
		public IComponentLogger<T> CreateComponentLogger<T>(string componentName) where T : struct
		{
			return CreateComponentIdAwareComponentLogger<T>(componentName);
		}

		public IComponentIdAwareComponentLogger<T> CreateComponentIdAwareComponentLogger<T>(string componentName) where T : struct
		{
			// The logger and the event registry are both resolved at call time. Calling this
			// before WatchdogLoggingContainer or EventRegistry is set throws
			// NullReferenceException.
			return new ComponentLogger<T>(WatchdogLoggingContainer.Logger(), EventRegistry(), componentName);
		}

		public IComponentIdAwareComponentLogger CreateComponentLogger(string componentName)
		{
			// This is the non-generic counterpart and also builds a new logger on every call.
			return new ComponentLogger(WatchdogLoggingContainer.Logger(), EventRegistry(), componentName);
		}

		public Func<TClass> RegisterSingletonWithPersistenceManager<TClass>(Func<TClass> createObject, Action<IInitializedPersistenceManagerConfigurator, TClass> configurePersistenceManager)
		{
			// TClass serves as both the registered type and the concrete type. Both subset type
			// manager parameters receive the same factory. Every configuration value is passed as
			// a lambda, so ConfigurationContainer is read only when ContainerUtilities calls them.
			return ContainerUtilities.RegisterSingletonWithPersistenceManager<TClass, TClass>(Container, () => ConfigurationContainer.SubsetTypeManager(), () => ConfigurationContainer.SubsetTypeManager(), () => ConfigurationContainer.ConfigManager(), () => ConfigurationContainer.SubsetUpdatesEventSource(), createObject, configurePersistenceManager);
		}

		public Func<TInterface> RegisterSingletonWithPersistenceManager<TInterface, TClass>(Expression<Func<Func<TInterface>>> member, Func<TClass> createObject, Action<IInitializedPersistenceManagerConfigurator, TClass> configurePersistenceManager) where TClass : TInterface
		{
			// The one-parameter lambda can only convert to Func<IPersistenceManager, TClass>. The
			// call therefore binds to the private overload rather than recursing into this one.
			// The persistence manager it receives is ignored, and member is passed through
			// unchanged.
			return RegisterSingletonWithPersistenceManager(member, _ => createObject(), configurePersistenceManager);
		}

		public Func<TSettingsContainer> RegisterSettingsContainer<TSettingsContainer>(Func<TSettingsContainer> createSettingsContainer) where TSettingsContainer : SettingsContainer
		{
			// This is the plain singleton. Callers do not get this factory directly, only the
			// batch-loading one returned below.
			var settingsContainer = RegisterSingleton(createSettingsContainer);
			// A separate singleton decorator over the configuration persistence manager. Only its
			// Downstream is redirected during the batch load below.
			var persistenceManager = RegisterSingleton(() => new PersistenceManagerBatchingDecorator(ConfigurationContainer.PersistenceManager()));
			// The returned factory does the batch load. Assuming RegisterSingleton caches, the
			// swap of Downstream happens only on the first resolution.
			var batchLoadedSettingsContainer = RegisterSingleton(() =>
				{
					var settingsDecoratedWithBatching = new PersistenceManagerBatchingDecorator(ConfigurationContainer.PersistenceManager())
						{
							DomainsToLoad = settingsContainer().ContainedSettings.Select(x => x.Domain).ToArray()
						};

					persistenceManager().Downstream = settingsDecoratedWithBatching;
					try
					{
						return settingsContainer();
					}
					finally
					{
						// Downstream is reset to the plain configuration persistence manager
						// whether or not resolving throws. It is not restored to whatever value it
						// held before.
						persistenceManager().Downstream = ConfigurationContainer.PersistenceManager();
					}
				});
			return batchLoadedSettingsContainer;
		}

		private Func<TInterface> RegisterSingletonWithPersistenceManager<TInterface, TClass>(Expression<Func<Func<TInterface>>> member, Func<IPersistenceManager, TClass> createObject, Action<IInitializedPersistenceManagerConfigurator, TClass> configurePersistenceManager) where TClass : TInterface
		{
			// Uses the same four configuration lambdas as the public overload and forwards member,
			// createObject and configurePersistenceManager unchanged.
			return ContainerUtilities.RegisterSingletonWithPersistenceManager(Container, () => ConfigurationContainer.SubsetTypeManager(), () => ConfigurationContainer.SubsetTypeManager(), () => ConfigurationContainer.ConfigManager(), () => ConfigurationContainer.SubsetUpdatesEventSource(), member, createObject, configurePersistenceManager);
		}

		/// <summary>
		/// Builds a new service on each call and passes isAnonymousAccessAllowed to its constructor
		/// unchanged.
		/// </summary>
		private IConnectionManagementService ConnectionManagementService(bool isAnonymousAccessAllowed)
		{
			return new Enterprise.Common.Services.ServiceProcessManagement.ConnectionManagementService(isAnonymousAccessAllowed);
		}

		/// <summary>
		/// This method and the two after it return a new instance on every call and keep no state.
		/// </summary>
		private BusinessRules.Notifications.NotificationSender NotificationSender()
		{
			return new BusinessRules.Notifications.NotificationSender();
		}

		private IProductRegistrationService ProductRegistrationService()
		{
			return new ExchangeWebServicesMailSender.ProductRegistrationService();
		}

		private IWatchdogService WatchdogProcessService()
		{
			return new ExchangeWebServicesMailSender.WatchdogProcessService();
		}

		/// <summary>
		/// The execution context defining aspect is applied before publishing, so the published
		/// service wraps the aspect-applied object, not the raw instance. The applier is invoked on
		/// every call.
		/// </summary>
		private PublishedService CreatePublishedService<T>(T serviceInstance) where T : class
		{
			return PublishedService.CreatePublishedService(_executionContextDefiningAspectApplier().Apply(serviceInstance), true, true);
		}
	}
}
