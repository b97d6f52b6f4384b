/*
 * Factory methods for one part of the watchdog container that build and wire the process's
 * services. These cover WCF publishing with role-based authorization, loggers bound to component
 * names, stacked job executers, report and statistics helpers, Exchange email helpers and process
 * controllers. Most methods build one object from accessors of this container or of sibling
 * containers such as CommonContainer, ConfigurationContainer and WatchdogLoggingContainer, so
 * dependencies are reached through calls like KernelLogger() rather than fields. Some objects are
 * passed to Initialize with a lambda that subscribes them to ServiceEventPublisher or TaskManager
 * events. Methods ending in WithInvoke call an accessor and discard its result, so they exist only
 * to have that object produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ClusterAwareness;
using ClusterAwareness.Interfaces;
using Common;
using Common.ActiveDirectoryConfigurationStorage;
using Common.Containers;
using Configuration.SecurityForExchange.Notifications;
using Enterprise.Common;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Aop;
using Enterprise.Common.DatabaseAccess;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Mailing;
using Enterprise.Common.OutprocInfrastructure;
using Enterprise.Common.PerformanceCounters;
using Enterprise.Common.PostMortemDebugging;
using Enterprise.Common.Remoting;
using Enterprise.Common.Scheduling;
using Enterprise.Common.ServiceInfrastructure;
using Enterprise.Common.Services;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Common.Threading.TimePollingExecutor;
using Enterprise.Configuration;
using Enterprise.Licensing.LicensingStatus;
using Enterprise.Logging;
using Enterprise.Logging.ComponentLogging;
using Enterprise.Logging.TraceListeners;
using Enterprise.Notifications;
using Enterprise.Notifications.Notifiers;
using Enterprise.Notifications.Providers;
using Enterprise.Notifications.Transformation;
using Enterprise.Scheduling;
using Enterprise.Scheduling.Remote;
using Enterprise.Statistics.Core;
using Renvilia.Containers;
using Renvilia.Containers.Antispam;
using Renvilia.Containers.Watchdog;
using ExchangeWebServicesMailSender;
using Renvilia.Ksc.Integration;
using BusinessRules.Scanning;
using BusinessRules.Scanning.AcceptedDomains;
using Watchdog.Implementation.Emailing;
using Watchdog.Implementation.Logging;
using Renvilia.Ksc.Integration.Interfaces;
using Watchdog.Ksn;
using Common.Logging;
using Common.Notifications;
using Common.Scheduling;
using Common.Services;
using Common.Configuration;
using Common.Statistics;
using Enterprise.Configuration.Subsets.Subsets;
using Enterprise.Configuration.Subsets.DeploymentInformation;
using Enterprise.Scheduling.Tasks;
using Enterprise.Scheduling.Tasks.TaskSettingsValidation;
using Enterprise.Statistics.Reports.Storage;
using Enterprise.Updater.Tasks;
using Enterprise.Updater.Tasks.Interfaces;
using Statistics.Reports;
using Statistics.Reports.Model;
using Statistics.Reports.Storage;
using static Common.Containers.InlineInitializer;
using Configuration.SecurityForExchange.Scheduling;

namespace Renvilia.Containers.Watchdog
{
	public sealed partial class WatchdogContainer : Enterprise.Common.LiteContainer.LiteContainerBase
	{
		/// <summary>
		/// Builds a WCF publisher for external services on a TCP endpoint at localhost. It uses the
		/// same _watchdogServicesTcpPort value that CreateWatchdogProviderFactory uses, and access
		/// is limited to the given user roles.
		/// </summary>
		private WcfServicesPublisher CreateExternalServicePublisher(IEnumerable<PublishedService> publishedServices, IAspectApplier aspectApplier, params UserRole[] usersRoles)
		{
			// Each service instance is replaced by the aspect-wrapped instance for its interface
			// type before it is published. ToArray runs Apply once per service when the publisher
			// is built, rather than lazily on enumeration.
			return new WcfServicesPublisher(
				publishedServices.Select(service =>
					PublishedService.CreatePublishedService(aspectApplier.Apply(service.ServiceInstance, service.ServiceInterfaceType), service.ServiceInterfaceType, true)).ToArray(),
				new WatchdogTcpEndpointDescriber("localhost", _watchdogServicesTcpPort()),
				KernelLogger(),
				CreateRoleBasedAuthorizationManager(usersRoles),
				EventSeverity.Information);
		}

		/// <summary>
		/// Combines one membership checker per role into an AnyOfGroupMembershipChecker, which
		/// receives the role checks as a list. The manager logs through
		/// _roleBasedAuthorizationManagerLogger and uses the shared resource provider.
		/// </summary>
		private RoleBasedAuthorizationManager CreateRoleBasedAuthorizationManager(params UserRole[] usersRoles)
		{
			// Because usersRoles is a params array, a caller passing no roles gets an empty array
			// rather than null, and that case fails this guard.
			Guard.CheckTrue(usersRoles.Any(), "No security roles provided");

			// Every checker shares the same domain-user membership checker and differs only in the
			// role it tests.
			var membershipCheckers = usersRoles
				.Select(userRole => new UserRoleMembershipChecker(ConfigurationContainer.DomainUserMemberOfUserRoleChecker(), userRole))
				.ToList();

			return new RoleBasedAuthorizationManager(new AnyOfGroupMembershipChecker(membershipCheckers), _roleBasedAuthorizationManagerLogger(), CommonContainer.ResourceProvider());
		}

		/// <summary>
		/// Reports whether any deployed component has one of three antivirus component ids. For
		/// example, components "AntispamTransport" and "AntivirusEws" give true because
		/// "AntivirusEws" is in the array.
		/// </summary>
		private static bool IsAntivirusFeatureInstalled(IDeploymentInformation deploymentInformation)
		{
			var antivirusFeatures = new[] { "Antivirus", "AntivirusTransport", "AntivirusEws" };
			// Contains uses default string equality, which is ordinal and case-sensitive, so
			// "antivirus" would not match.
			return deploymentInformation.Components.Any(component => antivirusFeatures.Contains(component.ComponentId));
		}

		/// <summary>
		/// Calls the LDAP DC resolver reloader accessor only for its side effect and discards the
		/// result.
		/// </summary>
		private void CreateDcResolverPeriodicReloader()
		{
			ConfigurationContainer.LdapDcResolverPeriodicReloader();
		}

		/// <summary>
		/// The failover partner resolver for the backend database configuration is built over the
		/// same SqlConnectionFactory used by ReportTextStorage.
		/// </summary>
		private FailoverPartnerResolver<IBackendDatabaseConfiguration2> CreateBackendFailoverPartner()
		{
			return CreateFailoverPartnerResolver<IBackendDatabaseConfiguration2>(SqlConnectionFactory());
		}

		/// <summary>
		/// Writes to the Windows event log under a fixed log name and source. Category codes come
		/// from the logger events container, and the final flag is passed as true.
		/// </summary>
		private Enterprise.Logging.EventLogLogger CreateWindowsEventLogLogger()
		{
			return new Enterprise.Logging.EventLogLogger(
				"Daldario Security for Exchange Servers",
				"RENVILIA",
				_loggerEventsContainer.LoggerCategoryCodesLookuper(),
				true);
		}

		private IProductFolders CreateProductFolders()
		{
			return ConfigurationContainer.ConfigManager().Load<IProductFolders>();
		}

		private RemoteCallsManager CreateRemoteCallsManagerInternal()
		{
			// The new manager's ShutdownRemoteCallsHandling is attached to ServiceStopped, so
			// remote call handling is shut down when the service stops.
			return Initialize(new RemoteCallsManager(), subscribingObject =>
			{
				ServiceEventPublisher().ServiceStopped += subscribingObject.ShutdownRemoteCallsHandling;
			});
		}

		private WatchdogLifeCycleLogger CreateWatchdogLifeCycleLogger()
		{
			// Logs the watchdog's own start and stop through a "Kernel" component logger typed to
			// WatchdogLifeCycleLoggerEvents. It is subscribed to both ServiceStarted and
			// ServiceStopped.
			return Initialize(new WatchdogLifeCycleLogger(new ComponentLogger<WatchdogLifeCycleLoggerEvents>(
				WatchdogLoggingContainer.Logger(),
				EventRegistry(), 
				"Kernel"), 
				CommonContainer.ResourceProvider()), subscribingObject =>
			{
				ServiceEventPublisher().ServiceStarted += subscribingObject.OnServiceStarted;
				ServiceEventPublisher().ServiceStopped += subscribingObject.OnServiceStopped;
			});
		}

		/// <summary>
		/// The "Kernel" component logger used by most factories in this file, including the
		/// publisher, executers, memory tools and accepted domains provider.
		/// </summary>
		private IComponentIdAwareComponentLogger CreateKernelLogger()
		{
			return new ComponentLogger(
				WatchdogLoggingContainer.Logger(), 
				EventRegistry(), 
				"Kernel");
		}

		private IVerboseLogger CreateKernelVerboseLogger()
		{
			return WatchdogLoggingContainer.CreateVerboseLogger("Kernel");
		}

		/// <summary>
		/// Queues the verbose write on GeneralExecuter, so the message is written on that executer
		/// rather than by the caller.
		/// </summary>
		private void WriteKernelTestMessage()
		{
			GeneralExecuter().Add(() =>
			{
				KernelLogger().WriteVerbose("TestMessage");
			});
		}

		private ISupportInformationLogger CreateSupportInformationLogger()
		{
			return WatchdogLoggingContainer.SupportInformationLogger();
		}

		private ITemplatedEmailFactory CreateTemplatedEmailFactory()
		{
			return new TemplatedEmailFactory(TemplateTransformer());
		}

		private SynchronizableJobExecuterFactory CreateSynchronizableJobExecuterFactory()
		{
			// Job executers produced by this factory share a thread logger that reports through
			// the kernel logger.
			return new SynchronizableJobExecuterFactory(new CurrentProcessThreadsLogger(KernelLogger()));
		}

		private LoggerConfiguration CreateLoggerConfiguration()
		{
			// Logs go to the "logs" folder resolved under the installation path. File names start
			// with a localized prefix, and the extension constant includes its leading dot.
			return new LoggerConfiguration
			{
				RelativeLogPath = CommonContainer.InstallationPathResolver().Resolve("logs"),
				LogNamePrefix = CommonContainer.ResourceProvider().GetString_Logging_ServerLogPrefix(),
				LogExtensionWithDot = ".log"
			};
		}

		/// <summary>
		/// Gathers what the log header reports: the registered component ids, licensing status, DAG
		/// cluster state and LDAP path resolution, plus a common header stamped through the current
		/// time provider.
		/// </summary>
		private LogHeader CreateLogHeader()
		{
			var licensingStatusManager = BaseLicensingContainer.LicensingStatusManager();
			var licensingStatusProvider = BaseLicensingContainer.LicensingStatusProvider();
			var dagClusterWatcher = ConfigurationContainer.DagClusterWatcher();

			return new LogHeader(
				EventRegistry().GetComponentIds(),
				licensingStatusManager,
				dagClusterWatcher,
				licensingStatusProvider,
				ConfigurationContainer.LdapPathResolver(),
				new CommonLogHeader(CommonContainer.CurrentTimeProvider()));
		}

		/// <summary>
		/// Controllers for all six feature processes: antivirus, antispam, antiphishing, updater,
		/// licensing and the KSN sender.
		/// </summary>
		private IProcessServiceInstanceController[] CreateFeatureProcessControllers()
		{
			return new IProcessServiceInstanceController[]
			{
				AntivirusFeatureContainer.AntivirusOutprocController(),
				AntispamFeatureContainer.AntispamOutprocController(),
				AntispamFeatureContainer.AntiphishingOutprocController(),
				UpdaterFacadeContainer.UpdaterServiceInstanceController(),
				LicensingFacadeContainer.CommonLicensingFacadeContainer.ServiceInstanceController(),
				KsnSenderFacadeContainer.ProcessServiceInstanceController(),
			};
		}

		/// <summary>
		/// A two-controller subset, updater and licensing, used when the deployment has no
		/// transport roles to host the scanning processes.
		/// </summary>
		private IProcessServiceInstanceController[] CreateProcessControllersOfTransportlessDeployment()
		{
			return new IProcessServiceInstanceController[]
			{
				UpdaterFacadeContainer.UpdaterServiceInstanceController(),
				LicensingFacadeContainer.CommonLicensingFacadeContainer.ServiceInstanceController()
			};
		}

		private KsnSettingsAwareOutprocReloader CreateKsnSettingsAwareOutprocReloader()
		{
			// The reloader receives the native outproc controllers reloader together with the
			// antispam and antivirus bases guards.
			return new KsnSettingsAwareOutprocReloader(NativePdkOutprocControllersReloader(),
				AntispamFeatureContainer.BasesGuard(), AntivirusCommonUpdaterContainer.AntivirusBasesGuard());
		}

		private void CreateKsnSettingsAwareOutprocReloaderWithInvoke()
		{
			KsnSettingsAwareOutprocReloader();
		}

		private IFallbackManager CreateLogPathFallbackManager()
		{
			// Fallback for the log path, retried after _logPathFallbackInterval as measured by the
			// current time provider.
			return new FallbackManager(_logPathFallbackInterval(), CommonContainer.CurrentTimeProvider());
		}

		private void CreateWatchdogRollingFileTraceListener()
		{
			WatchdogRollingFileTraceListener();
		}

		private IFileOperator CreateFileOperator()
		{
			return new FileOperator(CommonContainer.InstallationPathResolver(), SupportInformationLogger(), string.Empty);
		}

		private StatisticsReportModelBaseParameters CreateReportModelBaseParameters()
		{
			return new StatisticsReportModelBaseParameters(CommonContainer.ResourceProvider(), CommonContainer.RegionalSettingsCulture());
		}

		/// <summary>
		/// Built from the same resource provider and regional culture as
		/// CreateReportModelBaseParameters.
		/// </summary>
		private StatisticsReportModelBaseParameters CreateAutomaticReportModelBaseParameters()
		{
			return new StatisticsReportModelBaseParameters(CommonContainer.ResourceProvider(), CommonContainer.RegionalSettingsCulture());
		}

		private PerformanceCounterCategoriesManager CreatePerformanceCounterCategoriesManager()
		{
			return new PerformanceCounterCategoriesManager(KernelLogger());
		}

		private TaskStateLogger CreateTaskStateLogger()
		{
			// Logs task execution state through a reactive-tests component logger named "Tasks".
			// Only the "backgroundScanning" task has a localized name in
			// ImportantTasksLocalizedNames.
			return Initialize(new TaskStateLogger(
				ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<ExecutionState>("Tasks"),
				CommonContainer.ResourceProvider())
			{
				ImportantTasksLocalizedNames = new Dictionary<string, string>
				{
					["backgroundScanning"] = CommonContainer.ResourceProvider().GetString_Antivirus_BackgroundScanTask(),
				}
			}, subscribingObject =>
			{
				// Subscribing to ExecutionStateChanged means every state change of any task in
				// TaskManager reaches TaskStateLogger.
				TaskManager().ExecutionStateChanged += subscribingObject.TaskStateChanged;
			});
		}

		private IRemoteTaskManager CreateRemoteTaskManager()
		{
			return new RemoteTaskManager(
				TaskManager(),
				CommonContainer.XmlSerializerProvider());
		}

		/// <summary>
		/// The background and on-demand events loggers are built the same way and differ only in
		/// the AntivirusScanningTaskType passed.
		/// </summary>
		private AntivirusScanningTaskEventsLogger CreateAntivirusBackgroundScanningTaskEventsLogger()
		{
			return new AntivirusScanningTaskEventsLogger(EventLog(), KscIntegrationContainer.EventsNotifier(), CommonContainer.ResourceProvider(), 
				AntivirusScanningTaskType.BackgroundScanning);
		}

		private AntivirusScanningTaskEventsLogger CreateAntivirusOnDemandScanningTaskEventsLogger()
		{
			return new AntivirusScanningTaskEventsLogger(EventLog(), KscIntegrationContainer.EventsNotifier(), CommonContainer.ResourceProvider(),
				AntivirusScanningTaskType.OnDemandScanning);
		}

		/// <summary>
		/// Both antivirus remote task managers wrap the shared _remoteTaskManager and attach the
		/// events logger matching their scanning type.
		/// </summary>
		private IAntivirusBackgroundScanningRemoteTaskManager AntivirusBackgroundScanningRemoteTaskManagerCreator()
		{
			return new AntivirusBackgroundScanningRemoteTaskManager(_remoteTaskManager(), AntivirusBackgroundScanningTaskEventsLogger());
		}

		private IAntivirusOnDemandScanningRemoteTaskManager AntivirusOnDemandScanningRemoteTaskManagerCreator()
		{
			return new AntivirusOnDemandScanningRemoteTaskManager(_remoteTaskManager(), AntivirusOnDemandScanningTaskEventsLogger());
		}

		private IComponentLogger CreateUpdaterLogger()
		{
			return new ComponentLogger(
				WatchdogLoggingContainer.Logger(), 
				EventRegistry(), 
				"Updater");
		}

		private IJobExecuter CreateUpdaterJobExecuter()
		{
			// Decorator chain for updater jobs: jobs run in a JobExecuteQueue with cleanup
			// behaviour All. Errors from that queue are logged to the "Updater" logger, and the
			// outermost layer applies the background-task exception handling strategy.
			return new ExceptionHandlingJobExecuter(
				new ErrorLoggingJobExecuter(
					new JobExecuteQueue(JobExecuterCleanupBehaviour.All),
					UpdaterLogger()),
				new BackgroundTaskJobExceptionHandlingStrategy());
		}

		private ComponentLogger CreateNotificationLogger()
		{
			// Shares the "Notifications" component name with CreateEmailSenderLogger, which is
			// typed to LogEventType.
			return new ComponentLogger(WatchdogLoggingContainer.Logger(), EventRegistry(), "Notifications");
		}

		private ReportTextStorage CreateReportTextStorage()
		{
			return new ReportTextStorage(SqlConnectionFactory());
		}

		private ReportStorage CreateReportStorage()
		{
			// Report storage reads and writes report text through _reportTextStorage and takes
			// configuration and the current time from the shared providers.
			return new ReportStorage(
				_reportTextStorage(),
				ConfigurationContainer.ConfigManager(),
				CommonContainer.CurrentTimeProvider());
		}

		/// <summary>
		/// This method and the report generation, report storage and statistics cleaner logger
		/// factories all return WatchdogLoggingContainer.ReportsLogger().
		/// </summary>
		private IComponentIdAwareComponentLogger CreateReportsLogger()
		{
			return WatchdogLoggingContainer.ReportsLogger();
		}

		private IComponentIdAwareComponentLogger CreateReportGenerationTaskLogger()
		{
			return WatchdogLoggingContainer.ReportsLogger();
		}

		private EmailTemplate CreateReportEmailTemplate()
		{
			return new EmailTemplate(
				CommonContainer.ResourceProvider().GetString_Report_EmailSubjectTemplate(),
				CommonContainer.ResourceProvider().GetString_Report_EmailBodyTemplate());
		}

		private EnvironmentEntityProvider CreateEnvironmentEntityProvider()
		{
			return new EnvironmentEntityProvider(new EmptyEntitiesProvider(), CommonContainer.ResourceProvider());
		}

		private ReportBuilderProvider CreateReportBuilderProvider()
		{
			// Passes six templates: standard and detailed versions for mailbox antivirus,
			// transport antivirus and antispam reports.
			return new ReportBuilderProvider(
				WatchdogStatisticsContainer.AntivirusStandardMailboxReportTemplate(),
				WatchdogStatisticsContainer.AntivirusDetailedMailboxReportTemplate(),
				WatchdogStatisticsContainer.AntivirusStandardTransportReportTemplate(),
				WatchdogStatisticsContainer.AntivirusDetailedTransportReportTemplate(),
				WatchdogStatisticsContainer.AntispamStandardReportTemplate(),
				WatchdogStatisticsContainer.AntispamDetailedReportTemplate());
		}

		private IComponentIdAwareComponentLogger CreateReportStorageLogger()
		{
			return WatchdogLoggingContainer.ReportsLogger();
		}

		private IStatisticsDataCleaner CreateStatisticsCleaner()
		{
			return WatchdogStatisticsContainer.StatisticsComponentContainer.StatisticsCleaner();
		}

		private IComponentIdAwareComponentLogger<LogEventType> CreateEmailSenderLogger()
		{
			return new ComponentLogger<LogEventType>(
				WatchdogLoggingContainer.Logger(), 
				EventRegistry(), 
				"Notifications");
		}

		private void CreateEmailSenderLoggerWithInvoke()
		{
			EmailSenderLogger();
		}

		private ExchangeServiceFactory CreateExchangeServiceFactory()
		{
			// The Exchange service factory and the EWS message builder factory take the same UI
			// culture, email sender logger and resource provider.
			return new ExchangeServiceFactory(CommonContainer.UiCulture(), EmailSenderLogger(), CommonContainer.ResourceProvider());
		}

		private ExchangeFolderHelper CreateExchangeFolderHelper()
		{
			return new ExchangeFolderHelper(ExchangeServiceFactory(), CommonContainer.CurrentTimeProvider(), KernelLogger(), _updateExchangeFolderNamesTimeout());
		}

		private EwsMessageBuilderFactory CreateEmailMessageBuilderFactory()
		{
			return new EwsMessageBuilderFactory(CommonContainer.UiCulture(), EmailSenderLogger(), CommonContainer.ResourceProvider());
		}

		private EmailAddressesTester CreateEmailAddressesTester()
		{
			// Tests addresses by sending through the raw email sender from the logging container
			// rather than through a templated email factory.
			return new EmailAddressesTester(WatchdogLoggingContainer.RawEmailSender(), EmailSenderLogger(), CommonContainer.ResourceProvider());
		}

		private IEventRiser CreateReactiveTestsEventRiser()
		{
			return ReactiveTestsDefaultContainer.ReactiveTestsApplicationFacadeProvider().ReactiveTestsApplicationFacade;
		}

		private ProactiveOutOfMemoryExceptionThrower CreateProactiveOutOfMemoryExceptionThrower()
		{
			// Watches process memory on the scheduler delayed executer against the
			// _maximumAllowedMemorySizeInMegabytes limit, logging to the kernel logger.
			return new ProactiveOutOfMemoryExceptionThrower(SchedulerDelayedJobExecuter(), KernelLogger(), CommonContainer.CurrentTimeProvider(), true, false)
			{
				MaximumAllowedMemorySizeInMegabytes = _maximumAllowedMemorySizeInMegabytes()
			};
		}

		private void CreateProactiveOutOfMemoryExceptionThrowerWithInvoke()
		{
			_proactiveOutOfMemoryExceptionThrower();
		}

		private MemoryUsageLoggingDaemon CreateMemoryUsageLoggingDaemon()
		{
			return new MemoryUsageLoggingDaemon(SchedulerDelayedJobExecuter(), KernelLogger(), false);
		}

		private TimePollingDelayedJobExecuter CreateTimePollingDelayedJobExecuter()
		{
			// Polls for due delayed jobs every second by the current time provider and hands each
			// one to GeneralExecuter through a DelayedJobExecuter.
			return new TimePollingDelayedJobExecuter(
				new DelayedJobExecuter(GeneralExecuter()),
				TimeSpan.FromSeconds(1),
				CommonContainer.CurrentTimeProvider());
		}

		private IDelayedJobExecuter CreateSchedulerDelayedJobExecuter()
		{
			// Wraps the polling executer so jobs are run within the execution context managed by
			// ExecutionContextManager, which is passed for both constructor parameters. The memory
			// tools, deadlock watcher and accepted domains provider use this wrapper.
			return new ExecutionContextAwareDelayedJobExecutorWrapper(
				TimePollingDelayedJobExecuter(),
				CommonContainer.ExecutionContextManager(),
				CommonContainer.ExecutionContextManager());
		}

		private ITimeoutingExecuter CreateTimeoutingExecuterDecorator()
		{
			// TimeoutingExecuter runs work on GeneralExecuter under time limits. The outer
			// decorator is applied on top of it as the name
			// InsideTransationProhibitingTimeoutingExecuterDecorator stands.
			return new InsideTransationProhibitingTimeoutingExecuterDecorator(
				new TimeoutingExecuter(
					GeneralExecuter(),
					CommonContainer.CurrentTimeProvider()));
		}

		private IDeadlockWatcher CreateDeadlockWatcher()
		{
			// Checks for deadlocks every _deadlockInterval on the scheduler executer. It is given
			// the crash dump creator, the service-side failure statistics sender and the process
			// failure event saver.
			return new DeadlockWatcher(SchedulerDelayedJobExecuter(), _deadlockInterval(), CrashDumpCreator(), KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender(), ProcessFailureEventSaver());
		}

		private Common.Logging.EventRegistry CreateEventRegistry()
		{
			return StartupContainer.LoggerEventsContainer.LoggerEventRegistry();
		}

		private AcceptedDomainsProvider CreateAcceptedDomainsProvider()
		{
			// Accepted domains are read from the Active Directory configuration partition, with a
			// cache reset every _acceptedDomainsCacheResetInterval. The stub-installation flag is
			// passed through.
			return new AcceptedDomainsProvider(
				ConfigurationContainer.DirectoryEntryFactory(),
				ConfigurationContainer.ActiveDirectoryConfigurationPartitionPathResolver(),
				SchedulerDelayedJobExecuter(),
				KernelLogger(),
				_acceptedDomainsCacheResetInterval(),
				CommonContainer.ResourceProvider(),
				ConfigurationContainer.IsStubInstallation());
		}

		private void AcceptedDomainsProviderWithInvoke()
		{
			AcceptedDomainsProvider();
		}

		private Common.Statistics.IReportGenerationTaskRunner CreateReportGenerationTaskRunner()
		{
			return new ReportGenerationTaskRunner(
				WatchdogStatisticsContainer.ReportGenerationTaskArguments(),
				ConfigurationContainer.ConfigManager());
		}

		private IComponentIdAwareComponentLogger CreateStatisticsCleanerLogger()
		{
			return WatchdogLoggingContainer.ReportsLogger();
		}

		private IProviderFactory CreateWatchdogProviderFactory()
		{
			// The provider factory connects on the same port that CreateExternalServicePublisher
			// publishes on. It is wrapped in DisposableProviderFactoryAdapter to be exposed as
			// IProviderFactory.
			return new DisposableProviderFactoryAdapter(new WatchdogProviderFactory(_watchdogServicesTcpPort()));
		}

		private IInterceptorSpecificInformationProvider CreateInterceptorSpecificInformationProvider()
		{
			return new InterceptorSpecificInformationProvider(ConfigurationContainer.ConfigManager());
		}
		
		private ProcessFailureEventSaver CreateProcessFailureEventSaver()
		{
			return new ProcessFailureEventSaver(ConfigurationContainer.ConfigManager());
		}
	}
}
