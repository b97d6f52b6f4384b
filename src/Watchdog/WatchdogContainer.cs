/*
 * Builds the watchdog service's object graph by registering singleton factories in a lightweight
 * container and queuing start-up actions on an eager objects initializer. The registrations cover
 * loggers, job executers, database access, the task manager and its scheduled tasks, statistics
 * and reports, email sending, memory protection and the WCF service publishers, each grouped by
 * the role allowed to call them. Factories refer to one another through delegate fields, and many
 * read a field that is assigned further down the constructor. This works only because a factory
 * body runs after registration, so each field must be assigned before its factory is first
 * invoked. Start-up work is queued as lambdas on the initializer rather than run inline, so the
 * whole graph exists before any of it executes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ActiveDirectory;
using Common.Configuration;
using Common.Containers;
using Common.Helpers;
using Common.Ksn;
using Common.Logging;
using Common.Notifications;
using Common.Services;
using Common.Settings.MsSqlDatabase.Helpers;
using Common.ShutdownStatus;
using Common.Statistics;
using ExchangeWebServicesMailSender;
using Enterprise.Common;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Aop;
using Enterprise.Common.Configuration;
using Enterprise.Common.DatabaseAccess;
using Enterprise.Common.Interop;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.ExecutionContext;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Mailing;
using Enterprise.Common.OutprocInfrastructure;
using Enterprise.Common.PerformanceCounters;
using Enterprise.Common.PostMortemDebugging;
using Enterprise.Common.Remoting;
using Enterprise.Common.Services;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Services.Wcf;
using Enterprise.Common.ServiceInfrastructure;
using Enterprise.Common.Threading;
using Enterprise.Common.Threading.TimePollingExecutor;
using Enterprise.Common.Utilities;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.DeploymentInformation;
using Enterprise.Configuration.Subsets.Logging;
using Enterprise.Configuration.Subsets.Miscellaneous;
using Enterprise.Configuration.Subsets.Subsets;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Configuration.Subsets.Utils;
using Enterprise.Kes.Transport;
using Enterprise.Logging;
using Enterprise.Logging.ComponentLogging;
using Enterprise.Logging.TraceListeners;
using Enterprise.Notifications;
using Enterprise.Notifications.Notifiers;
using Enterprise.Notifications.Providers;
using Enterprise.Notifications.Transformation;
using Enterprise.Scheduling;
using Enterprise.Scheduling.Remote;
using Enterprise.Scheduling.Triggers;
using Enterprise.Statistics.Core;
using Enterprise.Updater.Tasks;
using Enterprise.Updater.Tasks.Interfaces;
using Statistics;
using Statistics.Reports;
using Statistics.Reports.Model;
using Statistics.Reports.Model.StatisticsInformation;
using Statistics.Reports.Storage;
using Watchdog.Implementation;
using Watchdog.Implementation.Emailing;
using Watchdog.Implementation.Logging;
using BackupServices.ClientFacade;
using BusinessRules.Scanning;
using BusinessRules.Scanning.AcceptedDomains;
using ClusterAwareness;
using ClusterAwareness.Interfaces;
using Configuration.SecurityForExchange.Antispam.BusinessRules;
using Configuration.SecurityForExchange.ExchangeAuthentication;
using Configuration.SecurityForExchange.Notifications;
using System.ServiceModel;
using Enterprise.Common.ActiveDirectory.DirectoryServices;
using Enterprise.Common.Ksn;
using Common.Logging.Antivirus;
using Common.Logging.Antispam;
using Common.Logging.Ksn;
using Common.Logging.ShutdownStatus;
using Common.Logging.UpdaterCommon;
using Common.Logging.UpdateSubsystem;
using Common.Scheduling;
using Renvilia.Containers.Ksn;
using Renvilia.Containers.Licensing;



namespace Renvilia.Containers.Watchdog
{

	public sealed partial class WatchdogContainer
		: LiteContainerBase
	{

		// Ctor.		
		public WatchdogContainer(

			// Generic parameters.						
			ILiteContainer                  container,
			IEagerObjectsInitializer        eagerObjectsInitializer,
			StartupEnvironmentContainer     startupEnvironmentContainer
		)
			: base( container )
		{
			// The initializer is kept in a field so members outside this constructor can queue
			// work on it too. The first two actions are queued before the crash-handling objects
			// are registered and before EagerInitializer, so they sit at the head of the eager
			// list.
			_eagerObjectsInitializer = eagerObjectsInitializer;
			// The lambda wraps the constructor call, so the process-tree killer is created only
			// when the eager actions run, not while the container is still being wired.
			eagerObjectsInitializer.Add( ()=>new Enterprise.Common.Interop.ProcessTreeAutoKiller());
			// ConfigurationContainer is created later by CreateInternalContainers. That is why
			// this call must stay inside a lambda: evaluating it here would read the sub-container
			// before it exists.
			eagerObjectsInitializer.Add(()=>ConfigurationContainer.LdapDcResolverPeriodicReloader());
			// Crash handling is registered before the internal containers and the rest of the
			// graph, so its objects can be resolved by any factory that later needs them.
			RegisterCrashHandlingObjects();
			// EagerInitializer is added as a method group. It runs with the other queued actions,
			// in the position it holds among them.
			eagerObjectsInitializer.Add( EagerInitializer );

			// Create internal containers.
			CreateInternalContainers(
				container,
				eagerObjectsInitializer,
				startupEnvironmentContainer );



			//
			// Registering.
			//
			
			// Environment helpers.
			ServerHostName	    = RegisterOverridableSingleton( ()=>ServerHostName,		()=>System.Environment.MachineName );
			// The pattern is an overridable singleton: the first lambda reads the field itself,
			// and the second gives the default, here the full host name from the environment.
			// ServerFqdn is later passed to ExchangeClusterStatusProvider.
			ServerFqdn		    = RegisterOverridableSingleton( ()=>ServerFqdn,			()=>HostAndDomainEnvironment.FullMachineName );

			// Service hosts management.
			eagerObjectsInitializer.Add( ()=>Enterprise.Common.Threading.ThreadPoolConfigurer.DecreaseMaximumThreads( 300 ) );
			// SqlConnectionFactory is assigned only near the end of the constructor, so this
			// resolver may be resolved only after construction completes. The same resolver
			// instance is shared by the deadlock-retry adapter factory below and by the
			// TaskActionProxy inside TaskManager.
			var failoverPartnerResolver = container.RegisterSingleton( ()=>CreateFailoverPartnerResolver<IBackendDatabaseConfiguration2>( SqlConnectionFactory() ) );
			// This eager action builds the deadlock-retrying connection adapter factory once the
			// graph is complete, because it needs WatchdogLoggingContainer and the failover
			// resolver.
			eagerObjectsInitializer.Add( () =>
			{
				// The connection-factory argument is passed as a method group and is not invoked
				// here. EagerInitializer is passed as a callback. The adapter is built with the
				// deadlock-on-database-access event converted into a data-access event-log event.
				new SqlDeadlockRetryEnabledConnectionAdapterFactory(
					 CreateConfiguredSqlConnectionFactory<IBackendDatabaseConfiguration2>,
					 Common.Logging.DataAccessLoggingEvents.DeadlockOnDatabaseAccess.ToDataAccessLogEventLogEvent(),
					 EagerInitializer,
					 failoverPartnerResolver(),
					 this.WatchdogLoggingContainer.Logger() );
			} );
			
			// Logging.		
			var eventLogger						= RegisterSingleton( ()=>new Enterprise.Logging.EventLogLogger(
													"Daldario Security for Exchange Servers",
													"RENVILIA",
													_loggerEventsContainer.LoggerCategoryCodesLookuper(), 
													true ) );
			// Wraps the generic event-log logger registered just above in the common
			// EventLogLogger. It adds the application-name identifier and the EventRegistry that
			// is registered further down.
			EventLog							= RegisterSingleton( ()=> new Common.Logging.EventLogLogger( eventLogger(), EventLogCategorySettings.ApplicationNameIdentificator, EventRegistry() ) );
			
			// Paths.		
			var productFoldersSettings			= RegisterSingleton( ()=>ConfigurationContainer.ConfigManager().Load<IProductFolders>() );
			// Product folder settings are loaded once through ConfigManager by their own
			// singleton, and the data-path resolver is built on that one loaded instance.
			DataPathResolver					= RegisterSingleton( ()=>new ProductInstallationDataPathResolver( productFoldersSettings() ) );
			
			// Service helpers.		
			ServiceEventPublisher				= RegisterSingleton( ()=> new ServiceEventPublisher() );

			// Cross-product infrastructure.
			var remoteCallsManager				= RegisterSingleton( ()=>CreateRemoteCallsManagerInternal().Initialize( nv=>{nv.ConflictResolutionStrategy = RemoteCallConflictResolutionStrategy.CancelAnyWithWarning;} ) );
			// Generated execution context names are built around the "ECXT" string given here.
			var executionContextNameGenerator	= RegisterSingleton( ()=>new ExecutionContextNameGenerator( "ECXT" ) );
			// The registered singleton is a function, not an interceptor. Each call builds a new
			// ExecutionContextAwareInterceptor bound to the given server object, while the name
			// generator and the context manager stay shared. TaskManagerFactory.CreateBuilder
			// receives the same function.
			var executionContextAwareInterceptor	= RegisterSingleton<Func<object, IMethodInterceptor>>( ()=> (server)=>new ExecutionContextAwareInterceptor( ()=>server, executionContextNameGenerator(), CommonContainer.ExecutionContextManager() ) );
			// The aspect applier keeps a single interceptor taken from the function above. The
			// argument it is given is the function's result, not the function.
			_executionContextDefiningAspectApplier = RegisterSingleton( ()=>new AspectApplier( executionContextAwareInterceptor() ) );
				
			//
			// Logger.
			//
			var watchdogLifeCycleLogger		= RegisterSingleton( CreateWatchdogLifeCycleLogger );
			// Invoking the lifecycle logger factory during eager start-up creates it before any
			// task registration asks it for TaskStateLogger or the remote-access services.
			eagerObjectsInitializer.Add( ()=>watchdogLifeCycleLogger() );
			// KernelLogger is the component logger named "Kernel". Most executers, daemons and
			// providers below take it, so it has to be resolvable before any of them is created.
			KernelLogger					= RegisterSingleton( ()=>new ComponentLogger( WatchdogLoggingContainer.Logger(), EventRegistry(), "Kernel" ) );
			// The verbose logger has the same "Kernel" name but is made by the logging container.
			// KsnStatisticSenderTask receives it.
			VerboseKernelLogger				= RegisterSingleton( ()=>WatchdogLoggingContainer.CreateVerboseLogger( "Kernel" ) );
			// The eager action queues a job on GeneralExecuter instead of logging directly. The
			// test message therefore also forces GeneralExecuter, its exception strategy and
			// KernelLogger to be built at start-up.
			eagerObjectsInitializer.Add( ()=>GeneralExecuter().Add( ()=>KernelLogger().WriteVerbose( "TestMessage" ) ));
			// This is a plain delegate, not a registered singleton. Every call asks the logging
			// container again, so its result is whatever that container returns on each call.
			SupportInformationLogger		= ()=>WatchdogLoggingContainer.SupportInformationLogger();
			
			// Service templates.		
			TemplateTransformer					= RegisterSingleton( ()=> new TemplateTransformer(Marker.PercentMarker));

			// Performance counters.
			PerformanceCountersTicksCountProvider	= RegisterSingleton( ()=>new TicksCountProvider() );
			
			// Email templates.
			TemplatedEmailFactory				= RegisterSingleton( ()=> new TemplatedEmailFactory( TemplateTransformer()) );

			//
			// Executers.
			//

			// Exception handlers.
			var backgroundJobExceptionHandlingStrategy	= container.RegisterSingleton( ()=>new BackgroundTaskJobExceptionHandlingStrategy() );

			// Executers.
			SynchronizableJobExecuterFactory		= RegisterSingleton( ()=>new SynchronizableJobExecuterFactory( new CurrentProcessThreadsLogger( KernelLogger() ) ) );
			// The layers, from inside out, are: a queue that stops when a job throws, then the
			// background exception strategy, then error logging through KernelLogger.
			// eventRaiseExecuter and UpdaterExecuter below use the opposite layering.
			GeneralExecuter							= RegisterSingleton( ()=>new ErrorLoggingJobExecuter(
																						new ExceptionHandlingJobExecuter(
																							new JobExecuteQueue(JobExecuterCleanupBehaviour.StopWhenJobThrowsException),
																							backgroundJobExceptionHandlingStrategy() ),
																							KernelLogger() ) );

			//
			// Configuration.
			//
			var watchdogLoggerConfiguration		= RegisterSingleton( ()=>
				new LoggerConfiguration
				{
					RelativeLogPath					= CommonContainer.InstallationPathResolver().Resolve( "logs" ),	
					LogNamePrefix					= ResourcesBrandInvariantResourceProviderHelper.GetString_Logging_ServerLogPrefix( CommonContainer.ResourceProvider() ),
					LogExtensionWithDot				= ".log"							
				} );

			// LogHeader combines component ids, licensing state, DAG cluster and LDAP information.
			// The persistence configurer binds the two update-status subsets, the logger settings
			// and the backend database configuration onto it. The rolling log listener uses its
			// ToString text as the header of each log file.
			var logHeader = RegisterSingletonWithPersistenceManager(
				 ()=>new LogHeader(
						  EventRegistry().GetComponentIds()
						, BaseLicensingContainer.LicensingStatusManager()
						, ConfigurationContainer.DagClusterWatcher()
						, BaseLicensingContainer.LicensingStatusProvider() 
						, ConfigurationContainer.LdapPathResolver()
						, new CommonLogHeader( CommonContainer.CurrentTimeProvider() )
						)
						,
						( configurer, item ) =>
						{
							// Each AddPersistedProperty call returns the configurer, which allows
							// the chain. Only the four properties listed here are bound on the
							// header object.
							configurer
							.AddPersistedProperty( () => item.AntivirusUpdateStatusSubset )
							.AddPersistedProperty( () => item.AntispamUpdateStatusSubset )
							.AddPersistedProperty( () => item.LoggerSettings )
							.AddPersistedProperty( () => item.BackendDatabaseConfiguration )
							;
						}
			);
			
			// Controllers of PDK outprocs.
			var allNativePdkUsingOutprocsControllers	= RegisterSingleton( ()=>new IProcessServiceInstanceController[]
			{
				AntivirusFeatureContainer.AntivirusOutprocController(),
				AntispamFeatureContainer.AntispamOutprocController(),
				AntispamFeatureContainer.AntiphishingOutprocController(),
				UpdaterFacadeContainer.UpdaterServiceInstanceController(),
				LicensingFacadeContainer.CommonLicensingFacadeContainer.ServiceInstanceController(),
				KsnSenderFacadeContainer.ProcessServiceInstanceController()
			} );
			
			// Controllers of PDK outprocs which used by other components.
			CommonNativePdkUsingOutprocsControllers	= RegisterSingleton( ()=>new IProcessServiceInstanceController[]
			{
				UpdaterFacadeContainer.UpdaterServiceInstanceController(),
				LicensingFacadeContainer.CommonLicensingFacadeContainer.ServiceInstanceController()
			} );
			
			// Outproc controllers reloader.
			NativePdkOutprocControllersReloader	= RegisterSingleton( ()=>
			new PdkOutprocControllersReloader(
				 UpdaterFacadeContainer.UpdaterServiceInstanceController()
				,AntispamFeatureContainer.AntispamOutprocController()
				,AntispamFeatureContainer.AntiphishingOutprocController()
				,AntispamFeatureContainer.BasesGuard()
				,AntivirusFeatureContainer.AntivirusOutprocController()
				,AntivirusCommonUpdaterContainer.AntivirusBasesGuard()
				,UpdaterFacadeContainer.UpdaterServiceInstanceController()
				,LicensingFacadeContainer.CommonLicensingFacadeContainer.ServiceInstanceController()
				,KsnSenderFacadeContainer.ProcessServiceInstanceController() )
			);

			// The reloader restarts outprocs through NativePdkOutprocControllersReloader, together
			// with the antispam and antivirus bases guards. It is resolved during eager start-up,
			// right after the product-settings statistics are sent.
			KsnSettingsAwareOutprocReloader = RegisterSingletonWithPersistenceManager( ()=>
			{
				// Built inside a statement lambda only so that it returns the new instance.
				// NativePdkOutprocControllersReloader must already be assigned, and it is, a few
				// lines above.
				return new KsnSettingsAwareOutprocReloader(
							NativePdkOutprocControllersReloader(),
							AntispamFeatureContainer.BasesGuard(),
							AntivirusCommonUpdaterContainer.AntivirusBasesGuard() );
			},
			( configurator, reloader ) =>
			{
				// Only the KsnCloudSettingsSubset property of the reloader is bound by the
				// persistence configurer.
				configurator.AddPersistedProperty( ()=>reloader.KsnCloudSettingsSubset );
			} );

			// Average scan time samples sending.
			var antivirusTransportAverageScanTimeSamplesCalculator	= RegisterSingleton( ()=>new AverageScanTimeSamplesCalculator() );
			// Each scan path (transport antivirus, mailbox antivirus, antispam) gets its own
			// calculator, so one path's clearing daemon never clears another path's samples.
			var antivirusMailboxAverageScanTimeSamplesCalculator	= RegisterSingleton( ()=>new AverageScanTimeSamplesCalculator() );
			var antispamAverageScanTimeSamplesCalculator			= RegisterSingleton( ()=>new AverageScanTimeSamplesCalculator() );
			// The default sampling period is one hour. The same value drives the three clearing
			// daemons and the three reset periods of the scanner performance counters, which keeps
			// the counters' reset period equal to how often samples are cleared.
			_averageScanTimeSamplesCollectingInterval			= RegisterOverridableSingleton( ()=>_averageScanTimeSamplesCollectingInterval, ()=>TimeSpan.FromHours( 1.0 ) );

			// The daemon's work delegate clears this calculator's samples. Its period is read
			// through a delegate on _averageScanTimeSamplesCollectingInterval, and its jobs run on
			// SchedulerDelayedJobExecuter, which is assigned only later in the constructor.
			var antivirusTransportAverageScanTimeSamplesCollectingDaemon	= RegisterSingleton( ()=>
				new CyclingDeadlinedDaemon(
					        SchedulerDelayedJobExecuter(),
					        (sender, e)=>antivirusTransportAverageScanTimeSamplesCalculator().ClearSamples(),
					        ()=>_averageScanTimeSamplesCollectingInterval(),
					        TimeSpan.Zero,
					        KernelLogger() ) );
			
			// This daemon has the same shape as the transport daemon, but it clears the mailbox
			// antivirus calculator.
			var antivirusMailboxAverageScanTimeSamplesCollectingDaemon		= RegisterSingleton( ()=>
				new CyclingDeadlinedDaemon(
					        SchedulerDelayedJobExecuter(),
					        (sender, e)=>antivirusMailboxAverageScanTimeSamplesCalculator().ClearSamples(),
					        ()=>_averageScanTimeSamplesCollectingInterval(),
					        TimeSpan.Zero,
					        KernelLogger() ) );
			
			// This daemon has the same shape again, clearing the antispam calculator.
			var antispamAverageScanTimeSamplesCollectingDaemon				= RegisterSingleton( ()=>
				new CyclingDeadlinedDaemon(
					        SchedulerDelayedJobExecuter(),
					        (sender, e)=>antispamAverageScanTimeSamplesCalculator().ClearSamples(),
					        ()=>_averageScanTimeSamplesCollectingInterval(),
					        TimeSpan.Zero,
					        KernelLogger() ) );
			
			// Invoking the three delegates constructs each daemon during eager start-up rather
			// than waiting for a first request.
			eagerObjectsInitializer.Add( ()=>
			{
				// Start collecting average scan times samples daemons.
				antivirusTransportAverageScanTimeSamplesCollectingDaemon();
				antivirusMailboxAverageScanTimeSamplesCollectingDaemon();
				antispamAverageScanTimeSamplesCollectingDaemon();
			} );

			// PC of Ksn in Scanner.
			var scannerPerformanceCountersForZuf = RegisterSingleton( ()=>
				new ScannerPerformanceCountersForZuf(
					antivirusTransportAverageScanTimeSamplesCalculator(),
					antivirusMailboxAverageScanTimeSamplesCalculator(),
					antispamAverageScanTimeSamplesCalculator()
					).Initialize( nv =>
				{
					// All three reset periods read the same overridable interval that the clearing
					// daemons use. For the one-hour default, counters and samples both reset every
					// hour.
					nv.AntivirusTransportResetPeriod	= _averageScanTimeSamplesCollectingInterval();
					nv.AntivirusMailboxResetPeriod	= _averageScanTimeSamplesCollectingInterval();
					nv.AntispamResetPeriod			= _averageScanTimeSamplesCollectingInterval();
				} ) );

			// The statistics provider is built from the updater, antispam and antiphishing
			// controllers. The persistence configurer binds eight settings subsets onto it.
			var activeComponentsProvider = RegisterSingletonWithPersistenceManager( ()=>
				new ProductSettingsZufStatisticsProvider(
					UpdaterFacadeContainer.UpdaterServiceInstanceController(),
					AntispamFeatureContainer.AntispamOutprocController(),
					AntispamFeatureContainer.AntiphishingOutprocController() ),
					( configurer, item ) =>
					{
						configurer
						.AddPersistedProperty( ()=>item.AntiphishingSettings )
						.AddPersistedProperty( ()=>item.AntispamGeneralSettings )
						.AddPersistedProperty( ()=>item.TransportAntivirusSettings )
						.AddPersistedProperty( ()=>item.VsapiSettings )
						.AddPersistedProperty( ()=>item.AttachmentFilteringSettings )
						.AddPersistedProperty( ()=>item.EmailWhitelistSettings )
						.AddPersistedProperty( ()=>item.VsapiBackgroundScanningScheduleSettings )
						.AddPersistedProperty( ()=>item.BasesDistributionSettings );
					} );

			// The sender combines the provider, the scanner counters and the service-side failure
			// statistics sender, and schedules its work on SchedulerDelayedJobExecuter.
			var productSettingsZufStatisticSender	= RegisterSingleton( ()=>
				new ProductSettingsZufStatisticSender(
					activeComponentsProvider(),
					scannerPerformanceCountersForZuf(),
					KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender(),
					SchedulerDelayedJobExecuter() ));

			// The order inside this action matters. The Ksn logger events are raised into
			// EventRegistry first, and only then is the sender resolved, so its first log entries
			// can use the registered events.
			eagerObjectsInitializer.Add( ()=>
			{
				// Register events in registry.
				Enterprise.Containers.Ksn.KsnContainer.PopulateLoggerEventRegistry().Raise(EventRegistry());

				// Send products settings.
				productSettingsZufStatisticSender();
			} );

			// Reload out proc components.
			eagerObjectsInitializer.Add( ()=>KsnSettingsAwareOutprocReloader() );
			
			//
			// Logging services.
			//
			
			// Log file writers.
			_logPathFallbackInterval	= container.RegisterOverridableSingleton( ()=>_logPathFallbackInterval, ()=>LoggingConstants.DefaultLogPathFallbackInterval );
			// Built from the overridable fallback interval, which defaults to
			// LoggingConstants.DefaultLogPathFallbackInterval, and from the shared current time
			// provider.
			LoggingFallbackManager		= RegisterSingleton( ()=>new FallbackManager( _logPathFallbackInterval(), CommonContainer.CurrentTimeProvider() ) );
			// The listener is created once, with the header text and the three
			// logger-configuration values captured at that moment. Size, count and free-space
			// limits come from LoggingConstants. The same fallback manager instance is passed for
			// both sequential and random writes.
			WatchdogRollingFileTraceListener = RegisterSingletonWithPersistenceManager<ConfigurableRollingFileTraceListener, ConfigurableRollingFileTraceListener>(
					 ()=>WatchdogRollingFileTraceListener,
					 ()=>new ConfigurableRollingFileTraceListener(
							LoggingFileKind.WatchdogLogLogicalName,
							watchdogLoggerConfiguration().RelativeLogPath,
							watchdogLoggerConfiguration().LogNamePrefix,
							watchdogLoggerConfiguration().LogExtensionWithDot,
							LoggingConstants.MaxLogFileSizeInBytes,
							LoggingConstants.MaxLogFileCount,
							LoggingConstants.SpaceRequiredInLogFolderInBytes,
							true,
							CommonContainer.LogFileTimeSeriesLogCountWatcher(),
							logHeader().ToString(),
							new ConfigurableRollingFileTraceListenerEvents(
								eventId			: (UInt32)Common.Logging.LoggingAndResourceCorruptionLoggingEvents.LogFileCorrupted,
								reason			: (Single)CrashManagementConstants.HealthScorePriority.High ),
							sequentialWriteFallbackManager	: LoggingFallbackManager.Invoke(),
							randomWriteFallbackManager		: LoggingFallbackManager.Invoke() ),
							(configurer, item)=>
								{
									// Only the log folder settings and the debugging settings are
									// bound onto the listener.
									configurer.
										AddPersistedProperty( ()=>item.LoggerFolderSettingsSubset ).
										AddPersistedProperty( ()=>item.DebuggingSettings );
								} );

			// Resolving the listener during eager start-up opens the watchdog log before later
			// start-up actions write to it.
			eagerObjectsInitializer.Add(()=>WatchdogRollingFileTraceListener());
			
			//
			// Application logic services.
			//
			UpdateModulesFileOperator	= RegisterSingleton( ()=>new FileOperator( CommonContainer.InstallationPathResolver(), SupportInformationLogger(), String.Empty ) );
			// The provider and the file operator above both take the installation path resolver.
			// The operator also takes the support-information logger and an empty string.
			UpdateModulesFilesProvider	= RegisterSingleton( ()=>new Enterprise.Updater.Tasks.UpdateModulesFilesProvider( CommonContainer.InstallationPathResolver() ) );
			// Jobs from executers made by this factory all run even when an earlier job throws,
			// because the factory is given the ExecuteAllJobs cleanup behaviour.
			var orderedExecutingAllJobExecuterFactory	= RegisterSingleton( ()=>new OrderedJobExecuterFactory( JobExecuterCleanupBehaviour.ExecuteAllJobs ) );
			// Unlike GeneralExecuter, error logging here sits inside the exception strategy, and
			// the queue keeps running the remaining jobs after a failure.
			var eventRaiseExecuter		= RegisterSingleton( ()=> new ExceptionHandlingJobExecuter(
				new ErrorLoggingJobExecuter(
					new JobExecuteQueue( JobExecuterCleanupBehaviour.ExecuteAllJobs ),
						KernelLogger()  ),
				backgroundJobExceptionHandlingStrategy() ) );

			// Statistics.
			var clusterAwareStatisticsReportModelBaseParameters	= RegisterSingleton( ()=>new StatisticsReportModelBaseParameters( CommonContainer.ResourceProvider(), CommonContainer.RegionalSettingsCulture() ) );
			// The cluster-aware and cluster-agnostic parameter objects are built the same way, but
			// they are registered separately, so the two transformer parameters never share one
			// instance.
			var clusterAgnosticStatisticsReportModelBaseParameters	= RegisterSingleton( ()=>new StatisticsReportModelBaseParameters( CommonContainer.ResourceProvider(), CommonContainer.RegionalSettingsCulture() ) );
			// Each transformer parameter object wraps its own base-parameter singleton: the
			// cluster-aware one here, the cluster-agnostic one on the next line.
			ClusterAwareModelBasedReportTransformerParameters	= RegisterSingleton( ()=>new ModelBasedReportTransformerParameters(clusterAwareStatisticsReportModelBaseParameters()) );
			ClusterAgnosticModelBasedReportTransformerParameters= RegisterSingleton( ()=>new ModelBasedReportTransformerParameters(clusterAgnosticStatisticsReportModelBaseParameters()) );

			// Performance monitor counters.
			PerformanceCounterCategoriesManager = RegisterSingleton( ()=>new PerformanceCounterCategoriesManager( KernelLogger() ) );

			// Task management.
			TaskManager							= RegisterSingleton( ()=> 
			{
				// Task actions go through a proxy that retries retryable data-access exceptions.
				// The attempt and overflow-attempt counts use the same constant, and failures are
				// reported to the deadlock watcher and the failure statistics sender. Storage and
				// connections come from SqlConnectionFactory, and delayed work uses
				// SchedulerDelayedJobExecuter, both assigned later in the constructor.
				var taskManager				= new TaskManager(
					new TaskActionProxy( 
						attempts			: LoggingConstants.DataAccessOperationAttempts,
						overflowAttempts	: LoggingConstants.DataAccessOperationAttempts,
						sleepIntervalCount	: LoggingConstants.DataAccessOperationSleepIntervalCount,
						sleepInterval		: LoggingConstants.DataAccessOperationSleepInterval,
						breakpoints			: null,
						jobExecuter			: GeneralExecuter(),
						logger				: KernelLogger(),
						retryableExceptionsProvider	: ConfigurationContainer.DataAccessLogicComponentFactory().RetryableExceptionProvider,
						exceptionStatisticSender	: KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender(),
						deadlockWatcher		: DeadlockWatcher(),
						failoverPartnerResolver	: failoverPartnerResolver() ),
						TaskManagerFactory.TaskStorageProvider( SqlConnectionFactory(), GeneralExecuter() ),
						TaskManagerFactory.TaskLoggerProvider( KernelLogger() ),
						SchedulerDelayedJobExecuter(),
						CommonContainer.ExecutionContextManager(),
						connectionProvider	: SqlConnectionFactory().GetConnection
						);
					
				// The builder wraps tasks with the interceptor function, so every task it
				// registers runs under an execution context.
				var builder				= TaskManagerFactory.CreateBuilder( taskManager, executionContextAwareInterceptor() );
				// The task factories come from the watchdog tasks, antispam, antivirus updater and
				// statistics containers. All four are registered before any individual task below.
				builder.RegisterTaskFactories( WatchdogTasksContainer.StaticTaskFactory(), AntispamFeatureContainer.AntispamTaskFactory(), AntivirusCommonUpdaterContainer.UpdaterTaskFactory(), WatchdogStatisticsContainer.ReportGenerationTaskFactory() );

				// HandleJobStateChanging returns the pipeline, which lets the synchronous and
				// asynchronous handlers be chained. Both enrich the notification before passing it
				// on.
				taskManager.JobStateChangingPipeline.HandleJobStateChanging(
						( notification, continuation ) =>
						{
							// The information source is deduced before Execute, so later stages
							// see the notification after enrichment.
							BusinessRules.Scanning.Statistics.StatisticsCategoryDeduction.DeduceInformationSourceInNotification( continuation, notification, null );
							// The call hands the enriched notification to the next synchronous
							// stage.
							continuation.Execute( notification );
						} ).
					HandleJobStateChanging(
						( notification, continuation ) =>
						{
							// Same deduction as the synchronous path, applied before the
							// asynchronous continuation.
							BusinessRules.Scanning.Statistics.StatisticsCategoryDeduction.DeduceInformationSourceInNotification( continuation, notification, null );
							// The task from ExecuteAsync is returned, so callers can await the
							// rest of the pipeline.
							return continuation.ExecuteAsync( notification );
						} );

				// The idle-time task has priority 1000000000, which places it first among tasks
				// sorted by descending priority. Its trigger is decorated with the shutdown event
				// and a cancellation token, its action is a stub, and it starts on every trigger.
				builder.RegisterTaskSortedByPriorityDescription(
						new IdleTime(),
						watchdogLifeCycleLogger().TaskStateLogger( taskManager ).RealSleepTimeCallbackHandlingDecorator( new ShutdownEventAndCancellationTokenTrigger( CommonContainer.ShutdownEvent() ) ),
						new StubActionAsync(),
						taskPriority : 1000000000,
						startStateProvider: ()=>StartState.OnEveryTrigger );
				// This task clears the failure log every hour, or earlier when the shutdown event
				// fires, at the lowest overall priority. When the visible interval becomes invalid
				// or valid again, an Error or Information central event is logged with the current
				// time.
				builder.RegisterTaskSortedByPriorityDescription(
						new ExecutionCycleOnDefinedIntervalTrigger(
						        new IntervalOrEventTrigger( TimeSpan.FromHours( 1 ), CommonContainer.ShutdownEvent() ),
								visibleIntervalInvalidChangedHandler : ()=>CentralEventLoggerContainer.CentralEventLoggerCentralEventLogController().Log(
									new BasicServiceCentralEvent
									{
										Category	= BasicServiceCentralEventCategory.CronSettingsGotInvalid,
										Criticality	= BasicServiceCentralEventCriticality.Error,
										EventId		= Renvilia.Containers.ControlEventLog.ControlEventLogLoggingEvents.KscCronSettingsGotInvalid.ToKscControlEventLogEvent(),
										EventTime	= CommonContainer.CurrentTimeProvider().Now
									} ),
								visibleIntervalValidBackChangedHandler	: ()=>CentralEventLoggerContainer.CentralEventLoggerCentralEventLogController().Log(
											new BasicServiceCentralEvent 
											{
												Category	= BasicServiceCentralEventCategory.CronSettingsRestored,
												Criticality	= BasicServiceCentralEventCriticality.Information,
												EventTime	= CommonContainer.CurrentTimeProvider().Now,
												EventId		= Renvilia.Containers.ControlEventLog.ControlEventLogLoggingEvents.KscCronSettingsRestored.ToKscControlEventLogEvent(),
											} ) ),
						new FailureLogTasksClearer( failureLogStorage : ConfigurationContainer.ConfigManager().Load<IApplicationFailureLogStorage>( null, true, true ) )
								.DecorateWithLogging( watchdogLifeCycleLogger().TaskStateLogger( "ClearFailureLogBeforeNewOne" ) ),
						TaskPriority.OverallMinimum );

				// The task instance is created first so that its Execute method group can be
				// passed as the action of the hourly task below.
				var ksnServiceSideFailureStatisticsSenderTask = new BusinessRules.Scanning.KsnServiceSideFailureStatisticsSenderTask(
					new FailureStatisticsFilter(),
					KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender(),
					this.ProcessFailureEventSaver()  );

				// This trigger fires on a fixed one-hour interval without the shutdown event. It
				// reuses the same invalid and restored central-event handlers as the failure-log
				// clearer.
				builder.RegisterTaskSortedByPriorityDescription(
						new ExecutionCycleOnDefinedIntervalTrigger(
						        TimeSpan.FromHours( 1 ),
								visibleIntervalInvalidChangedHandler : ()=>CentralEventLoggerContainer.CentralEventLoggerCentralEventLogController().Log(
									new BasicServiceCentralEvent
									{
										Category	= BasicServiceCentralEventCategory.CronSettingsGotInvalid,
										Criticality	= BasicServiceCentralEventCriticality.Error,
										EventId		= Renvilia.Containers.ControlEventLog.ControlEventLogLoggingEvents.KscCronSettingsGotInvalid.ToKscControlEventLogEvent(),
										EventTime	= CommonContainer.CurrentTimeProvider().Now
									} ),
								visibleIntervalValidBackChangedHandler	: ()=>CentralEventLoggerContainer.CentralEventLoggerCentralEventLogController().Log(
											new BasicServiceCentralEvent 
											{
												Category	= BasicServiceCentralEventCategory.CronSettingsRestored,
												Criticality	= BasicServiceCentralEventCriticality.Information,
												EventTime	= CommonContainer.CurrentTimeProvider().Now,
												EventId		= Renvilia.Containers.ControlEventLog.ControlEventLogLoggingEvents.KscCronSettingsRestored.ToKscControlEventLogEvent(),
											} ) ),
						ksnServiceSideFailureStatisticsSenderTask.Execute  );

				// The interval comes from the Ksn statistics cron provider, with
				// KsnStatisticSenderTask.DefaultExecuteInterval as the default. Interval validity
				// changes are logged both as Ksn logging events and as central events.
				builder.RegisterTaskSortedByPriorityDescription(
						new ExecutionCycleOnDefinedIntervalTrigger(
								CommonContainer.KsnStatisticsCronIntervalProvider(),
								BusinessRules.Scanning.KsnStatisticSenderTask.DefaultExecuteInterval,
								new ExecutionCycleOnDefinedIntervalEvents
								{
									EventIdGettingInvalid	= KsnLoggingEvents.StatisticsCronSettingsGotInvalid.ToCommonLoggingEvent(),
									EventIdRestoringValid	= KsnLoggingEvents.StatisticsCronSettingsRestored.ToCommonLoggingEvent()
								},
								visibleIntervalInvalidChangedHandler : ()=>CentralEventLoggerContainer.CentralEventLoggerCentralEventLogController().Log(
									new BasicServiceCentralEvent
									{
										Category	= BasicServiceCentralEventCategory.CronSettingsGotInvalid,
										Criticality	= BasicServiceCentralEventCriticality.Error,
										EventId		= Renvilia.Containers.ControlEventLog.ControlEventLogLoggingEvents.KscCronSettingsGotInvalid.ToKscControlEventLogEvent(),
										EventTime	= CommonContainer.CurrentTimeProvider().Now
									} ),
								visibleIntervalValidBackChangedHandler	: ()=>CentralEventLoggerContainer.CentralEventLoggerCentralEventLogController().Log(
											new BasicServiceCentralEvent 
											{
												Category	= BasicServiceCentralEventCategory.CronSettingsRestored,
												Criticality	= BasicServiceCentralEventCriticality.Information,
												EventTime	= CommonContainer.CurrentTimeProvider().Now,
												EventId		= Renvilia.Containers.ControlEventLog.ControlEventLogLoggingEvents.KscCronSettingsRestored.ToKscControlEventLogEvent(),
											} ) ),
						new BusinessRules.Scanning.KsnStatisticSenderTask(
					        () => BusinessRules.Scanning.WorkingModeState.EnterprisePluginMode,
				            ConfigurationContainer.CredentialStorage(),
				            new BusinessRules.Scanning.RemoteAccessTokenProvider(),
				            ConfigurationContainer.ConfigManager().Load<AntivirusStatistics.ISettingsSubset>(),
				            ConfigurationContainer.ConfigManager().Load<BackgroundScanningStatistics.ISettingsSubset>(),
				            ConfigurationContainer.ConfigManager().Load<AntispamStatistics.ISettingsSubset>(),
				            ConfigurationContainer.ConfigManager().Load<AttachmentFilteringStatistics.ISettingsSubset>(),
				            ConfigurationContainer.ConfigManager().Load<AntiphishingStatistics.ISettingsSubset>(),
				            ConfigurationContainer.ConfigManager().Load<Enterprise.Statistics.Core.ISettingsSubset>(),
				            new BusinessRules.Scanning.KsnStatisticsFilter(),
				            new BusinessRules.Scanning.KsnUsageStatisticSender(
					              KsnSenderFacadeContainer.KsnFacadeContainer.KsnUsageStatisticsSender(),
					              ()=>true,
					              KernelLogger() ),
				            ConfigurationContainer.ConfigManager().Load<IStatisticsDataCleaner>(),
				            backgroundJobExceptionHandlingStrategy(),
				            VerboseKernelLogger(),
				            ConfigurationContainer.DataAccessLogicComponentFactory().GetUnreliableDependentObjectProvider() )
						.Execute  );

				// A once-only trigger with a zero delay runs the task as soon as the scheduler
				// starts. It reads _proactiveOutOfMemoryExceptionThrower, which is assigned
				// further down.
				builder.RegisterTaskSortedByPriorityDescription(
						new OnceTimeTrigger( TimeSpan.FromSeconds( 0 ) ),
						new BusinessRules.Scanning.ProactiveOutOfMemoryExceptionThrowerTask( _proactiveOutOfMemoryExceptionThrower() ).Execute );

				// The task manager is returned only after every builder registration, so any
				// consumer of TaskManager receives it with all these tasks already registered.
				return taskManager;
			} );

			//
			// Tasks.
			//
			var taskStateLogger = RegisterSingleton( CreateTaskStateLogger );
			// The task state logger is resolved during eager start-up, so it exists before any
			// task changes state.
			eagerObjectsInitializer.Add( ()=> {
				// The delegate is invoked only for its side effect of creating the logger.
				taskStateLogger();
			} );

			// Remote task control.
			_remoteTaskManager					= RegisterSingleton( () =>
					new RemoteTaskManager( TaskManager(), CommonContainer.XmlSerializerProvider() ) );
			// Both task event loggers write to EventLog and to the Ksc events notifier. They
			// differ only in the scanning task type: background here, on-demand on the next
			// registration.
			AntivirusBackgroundScanningTaskEventsLogger	= container.RegisterSingleton( ()=>
				new AntivirusScanningTaskEventsLogger( EventLog(), KscIntegrationContainer.EventsNotifier(), CommonContainer.ResourceProvider(), AntivirusScanningTaskType.BackgroundScanning ) ); 
			AntivirusOnDemandScanningTaskEventsLogger	= container.RegisterSingleton( ()=>
				new AntivirusScanningTaskEventsLogger( EventLog(), KscIntegrationContainer.EventsNotifier(), CommonContainer.ResourceProvider(), AntivirusScanningTaskType.OnDemandScanning ) ); 
			// Both scanning remote task managers wrap the single shared _remoteTaskManager, and
			// each gets the matching event logger.
			AntivirusBackgroundScanningRemoteTaskManager		= RegisterSingleton( ()=>
				new AntivirusBackgroundScanningRemoteTaskManager( _remoteTaskManager(), AntivirusBackgroundScanningTaskEventsLogger() ) );
			AntivirusOnDemandScanningRemoteTaskManager			= RegisterSingleton( ()=>
				new AntivirusOnDemandScanningRemoteTaskManager( _remoteTaskManager(), AntivirusOnDemandScanningTaskEventsLogger() ) );

			//
			// Updater.
			//
			UpdaterLogger						= RegisterSingleton( ()=>new ComponentLogger( WatchdogLoggingContainer.Logger(), EventRegistry(), "Updater" ) );
			// The updater executer layers error logging inside the exception strategy and stops
			// when a job throws. It creates its own exception strategy instance instead of using
			// the shared background singleton.
			UpdaterExecuter						= RegisterSingleton( ()=> new ExceptionHandlingJobExecuter(
				new ErrorLoggingJobExecuter(
					new JobExecuteQueue( JobExecuterCleanupBehaviour.StopWhenJobThrowsException ), 
					UpdaterLogger() ),
				new BackgroundTaskJobExceptionHandlingStrategy() ) );

			// notificationLogger uses the same "Notifications" component name that
			// EmailSenderLogger uses further down.
			var notificationLogger = RegisterSingleton( ()=>new ComponentLogger( WatchdogLoggingContainer.Logger(), EventRegistry(), "Notifications" ) );

			// Registering the update task during eager start-up resolves TaskManager, and so
			// builds all its tasks. The task runs on the updates cron interval, with
			// UpdateTaskDefaultInterval as the default. Its invalid and restored central events
			// carry the Update task id, and the restored event also names the UBase job.
			eagerObjectsInitializer.Add( ()=>
													TaskManager().RegisterTask( 
														new UpdateTaskDescription( 
															new ExecutionCycleOnDefinedIntervalTrigger(
														        CommonContainer.UpdatesCronIntervalProvider(),
                                                                BusinessRules.Updates.AntivirusUpdateTask.UpdateTaskDefaultInterval,
																UpdateTaskPresets.UpdateExecutionCycleOnDefinedIntervalEvents,
																visibleIntervalInvalidChangedHandler : ()=>CentralEventLoggerContainer.CentralEventLoggerCentralEventLogController().Log(
																	new BasicServiceCentralEvent
																	{
																		Category	= BasicServiceCentralEventCategory.CronSettingsGotInvalid,
																		Criticality	= BasicServiceCentralEventCriticality.Error,
																		EventId		= Renvilia.Containers.ControlEventLog.ControlEventLogLoggingEvents.KscCronSettingsGotInvalid.ToKscControlEventLogEvent(),
																		EventTime	= CommonContainer.CurrentTimeProvider().Now,
																		TaskId		= Enterprise.Scheduling.TaskManagerCommon.TaskManagerTaskIdentifiers.Update,
																	} ),
																visibleIntervalValidBackChangedHandler	: ()=>CentralEventLoggerContainer.CentralEventLoggerCentralEventLogController().Log(
																			new BasicServiceCentralEvent 
																			{
																				Category	= BasicServiceCentralEventCategory.CronSettingsRestored,
																				Criticality	= BasicServiceCentralEventCriticality.Information,
																				EventTime	= CommonContainer.CurrentTimeProvider().Now,
																				EventId		= Renvilia.Containers.ControlEventLog.ControlEventLogLoggingEvents.KscCronSettingsRestored.ToKscControlEventLogEvent(),
																				TaskId		= Enterprise.Scheduling.TaskManagerCommon.TaskManagerTaskIdentifiers.Update,
                                                                                UpdateJobName       = BusinessRules.Updates.UpdaterServiceUpdateJobNameCommon.UBase
																			} ) 
															),  
															new BasicTaskValueStorageKeySet( TaskManagerTaskIdentifiers.Update, GeneralExecuter(), ConfigurationContainer.ConfigManager() ),
															new BusinessRules.Updates.AntivirusUpdateTask(
																TaskHelper.CreateUpdaterTaskDependencies(
                                                                    ConfigurationContainer.ConfigManager(),
                                                                    SchedulerDelayedJobExecuter(),
                                                                    EventLog(),
				                                                    AntivirusCommonUpdaterContainer.AntivirusGroupInstallerService(),
				                                                    AntivirusCommonUpdaterContainer.AntivirusComponentsInitializerService(),
                                                                    AntivirusCommonUpdaterContainer.AntivirusBasesSelfDefenderService(),
				                                                    AntispamFeatureContainer.AntispamGroupInstallerService(),
				                                                    AntispamFeatureContainer.AntiphishingGroupInstallerService(),
                                                                    AntispamFeatureContainer.AntispamBasesUpdaterService(),
                                                                    UpdaterFacadeContainer.LoggingUpdaterService(),
                                                                    AntispamFeatureContainer.AntispamSelfDefenderService(),
                                                                    UpdaterLogger(),
                                                                    DataPathResolver(),
                                                                    UpdateModulesFileOperator(),
                                                                    UpdateModulesFilesProvider(),
                                                                    KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender(),
                                                                    CommonContainer.CurrentTimeProvider(),
				                                                    LicensingFacadeContainer.CommonLicensingFacadeContainer.LicensingSettingsManager(),
				                                                    BaseLicensingContainer.LicensingSettingsTransport(),
				                                                    LicensingFacadeContainer.CommonLicensingFacadeContainer.LicensingService(),
				                                                    LicensingFacadeContainer.CommonLicensingFacadeContainer.LicensingPresentationService(),
				                                                    LicensingFacadeContainer.CommonLicensingFacadeContainer.LoggerSelfDefenderService(),
				                                                    Common.Containers.AntivirusContainer.UniqueNumberProvider,
				                                                    null,
				                                                    TriggerSourceInformationNotifierDescription.InformationSourceUpdateCronKey
                                                                )
															)
														) 
													) 
			);

			//
			// Tasks.
			//
			
			// Statistics.
			_reportTextStorage				= RegisterSingleton( ()=>new ReportTextStorage( SqlConnectionFactory() ) );
			// The storage implementation is a separate singleton. The logging registration below
			// wraps this one instance instead of building a second one.
			var reportStorageImplementation	= RegisterSingleton( ()=>new ReportStorage( _reportTextStorage(), ConfigurationContainer.ConfigManager(), CommonContainer.CurrentTimeProvider() ) );
			// RegisterLoggingSingleton pairs the storage with the reports logger. Report storage
			// and the report browser both log through ReportsLogger.
			ReportStorage					= RegisterLoggingSingleton( () => reportStorageImplementation(), ()=>WatchdogLoggingContainer.ReportsLogger() );
			_reportBrowser					= RegisterLoggingSingleton( () => new ReportBrowser( ConfigurationContainer.ConfigManager() ), ()=>WatchdogLoggingContainer.ReportsLogger() );
			
			// The subject and body templates are read from localized resources once, when the
			// template singleton is first resolved.
			var statisticsReportEmailTemplate	= RegisterSingleton( ()=>
				new EmailTemplate( 
						ResourcesStringsResourceProviderHelper.GetString_Report_EmailSubjectTemplate( CommonContainer.ResourceProvider() ),
						ResourcesStringsResourceProviderHelper.GetString_Report_EmailBodyTemplate( CommonContainer.ResourceProvider() ) ) );
						
			// The entity provider is built from an empty entities provider together with the
			// resource provider.
			var environmentEntityProvider	= RegisterSingleton( ()=>
				new EnvironmentEntityProvider(
						 new EmptyEntitiesProvider()
						,CommonContainer.ResourceProvider() ) );

			var reportFileNameGenerator		= RegisterSingleton( () => new ReportFileNameGenerator() );
			// The sender's sender name is ServiceName, and the report name is used as the mail
			// subject. Only AdministratorEmail is bound by the persistence configurer.
			StatisticsReportSender			= RegisterSingletonWithPersistenceManager<IReportSender, ReportSender>(
				()=>StatisticsReportSender,
				()=>new ReportSender(
						ConfigurationContainer.EmailSender(),
						ConfigurationContainer.ConfigManager(),
						CommonContainer.ResourceProvider(),
						AntiSpamContainer.AsirGateway(),
						sender				: ServiceName,
						reportNameAsSubject	: true ),
				( configurer, item )=>
				{
					configurer.AddPersistedProperty( ()=>item.AdministratorEmail );
				} );

			// The builder provider takes six report templates: standard and detailed variants of
			// mailbox antivirus, transport antivirus and antispam.
			var reportBuilderProvider	= RegisterSingleton( 
				()=>new ReportBuilderProvider(
					   WatchdogStatisticsContainer.AntivirusStandardMailboxReportTemplate()
					  ,WatchdogStatisticsContainer.AntivirusDetailedMailboxReportTemplate()
					  ,WatchdogStatisticsContainer.AntivirusStandardTransportReportTemplate()
					  ,WatchdogStatisticsContainer.AntivirusDetailedTransportReportTemplate()
					  ,WatchdogStatisticsContainer.AntispamStandardReportTemplate()
					  ,WatchdogStatisticsContainer.AntispamDetailedReportTemplate()
					  ) );

			// The quick report generator combines the report type and filtering controller with
			// the builder provider, and logs through ReportsLogger.
			var statisticsQuickReportBuilder = RegisterLoggingSingleton( 
				()=>new ReportGenerator( ConfigurationContainer.ReportTypeAndFilteringController(), reportBuilderProvider() )
					, ()=>WatchdogLoggingContainer.ReportsLogger() );

			// StatisticsCleaner forwards to the cleaner owned by the statistics component
			// container.
			StatisticsCleaner			= RegisterSingleton( ()=>WatchdogStatisticsContainer.StatisticsComponentContainer.StatisticsCleaner() );

			//
			// Email container and service.
			//
			var emailSenderJobExecuterQueue	= RegisterSingleton( ()=>new LimitedQueue<Job>( 1000 ) );
			// The email queue runs on a LimitedQueue capped at 1000 pending jobs. The overflow
			// event logger below watches this same queue instance.
			var emailSenderJobExecuter		= RegisterSingleton( ()=>new JobExecuteQueue(emailSenderJobExecuterQueue(), JobExecuterCleanupBehaviour.StopWhenJobThrowsException ) );
			var emailSenderExecuterFactory	= RegisterSingleton( ()=>new DelegatingJobExecuterFactory() );
			// This component logger is typed by the mail sender's LogEventType and named
			// "Notifications".
			EmailSenderLogger			= RegisterSingleton( ()=>new ComponentLogger<global::ExchangeWebServicesMailSender.LogEventType>( WatchdogLoggingContainer.Logger(), EventRegistry(), "Notifications" ) );
			// The email logger is resolved during eager start-up, so it exists before the first
			// email job.
			eagerObjectsInitializer.Add( ()=>
			{
				EmailSenderLogger();
			} );
			// The executer is taken from the delegating factory under the description
			// "ExchangeEmailSenderExecuter" and wrapped with the shared background exception
			// strategy.
			EmailSenderExecuter				= RegisterSingleton( ()=>
				new ExceptionHandlingJobExecuter(
					executer			: emailSenderExecuterFactory().GetOrCreateDescribedExecuter( emailSenderJobExecuter(), EmailSenderLogger(), "ExchangeEmailSenderExecuter" ),
					jobExceptionHandler	: backgroundJobExceptionHandlingStrategy() ) );

			// The overflow logger checks the shared limited queue, given a 10-minute span and a
			// one-hour span and the current time provider.
			var emailingQueueOverflownEventLogger	= RegisterSingleton( ()=>new EmailingQueueOverflownEventLogger( emailSenderJobExecuterQueue(), TimeSpan.FromMinutes( 10 ), TimeSpan.FromHours( 1 ), CommonContainer.CurrentTimeProvider() ) );
			// Checking starts during eager start-up and resolves EmailSenderExecuter, so the queue
			// the logger watches is the one that executer uses.
			eagerObjectsInitializer.Add( ()=>emailingQueueOverflownEventLogger().StartChecking( EmailSenderExecuter() ));
			
			// Email sender.
			ExchangeServiceFactory	= RegisterSingletonWithPersistenceManager(
				()=>new ExchangeServiceFactory(
						 CommonContainer.UiCulture()
						,EmailSenderLogger()
						,CommonContainer.ResourceProvider() 
						),
				( configurer, item )=>
				{
					// Email sending settings, login and password subsets are bound onto the
					// Exchange service factory.
					configurer
						.AddPersistedProperty( ()=>item.EmailSendingSettingsSubset )
						.AddPersistedProperty( ()=>item.AuthenticationLoginSubset )
						.AddPersistedProperty( ()=>item.AuthenticationPasswordSubset )
						;
				} );

			// The folder-name update timeout defaults to 15 minutes and can be overridden through
			// its field.
			_updateExchangeFolderNamesTimeout = RegisterOverridableSingleton( ()=>_updateExchangeFolderNamesTimeout, ()=>TimeSpan.FromMinutes( 15 ) );
			// The folder helper reuses the single ExchangeServiceFactory instance. Only its email
			// sending settings are bound by the persistence configurer.
			ExchangeFolderHelper		= RegisterSingletonWithPersistenceManager(
				()=> new ExchangeFolderHelper( 
						ExchangeServiceFactory(),  
						CommonContainer.CurrentTimeProvider(), 
						KernelLogger(),
						_updateExchangeFolderNamesTimeout() ),
				( configurator, item )=>
				{
					configurator
					.AddPersistedProperty( ()=>item.EmailSendingSettingsSubset );
				} );

			// The message builder factory is built from the same UI culture, logger and resources
			// as ExchangeServiceFactory.
			var ewsMessageBuilderFactory	= RegisterSingleton( ()=>
				new EwsMessageBuilderFactory(
					 CommonContainer.UiCulture()
					,EmailSenderLogger()
					,CommonContainer.ResourceProvider() 
					) );

			// The email sender prototype does not send to the inbox, does not mark mail as read,
			// and passes null for the folder path parameters. It logs through ReportsLogger.
			var configurableEmailSenderPrototype = RegisterLoggingSingleton( 
				()=>
					new ExchangeWebServicesMailSender.ConfigurableEmailSender(
						ExchangeServiceFactory(),
						ewsMessageBuilderFactory(), 
						ConfigurationContainer.ConfigManager(), 
						EmailSenderLogger(), 
						ExchangeFolderHelper(), 
						AntispamFeatureContainer.AntiphishingFolderNamesProvider(),
						TimeSpan.Zero,//send as given.
						TimeSpan.Zero,
						UserRoleResolver.Default,
						CommonContainer.CurrentTimeProvider(),
						CommonContainer.ResourceProvider(),
						sendToInboxAndInboxRuleAssursion : false,
						markAsRead : false,
						folderMailPathProviderParameters : null
					)
				, ()=>WatchdogLoggingContainer.ReportsLogger()
				
			);
			
			// The address tester sends through the logging container's raw email sender, not
			// through the configurable sender.
			var emailTester					= RegisterSingleton( ()=>
				new EmailAddressesTester( 
					WatchdogLoggingContainer.RawEmailSender(),
					EmailSenderLogger(),
					CommonContainer.ResourceProvider() ) );
			
			// The web service tester checks connectivity using the same ExchangeServiceFactory and
			// message builder factory.
			var exchangeWebServiceTester	= RegisterSingleton( ()=>
				new ExchangeWebServiceTester(
					 ConfigurationContainer.ConfigManager()
					,ExchangeServiceFactory()
					,ewsMessageBuilderFactory()
					,CommonContainer.ResourceProvider() ) );

			//
			// Testing.
			//
			ServiceStopper					= RegisterSingleton( ()=>new ServiceExiter() );
			// The event riser is whatever facade the reactive tests container's provider exposes
			// when first resolved.
			ReactiveTestsEventRiser			= RegisterSingleton( () => ReactiveTestsDefaultContainer.ReactiveTestsApplicationFacadeProvider().ReactiveTestsApplicationFacade );

			//
			// Защита от переполнения памяти.			
			//
			_maximumAllowedMemorySizeInMegabytes = RegisterOverridableSingleton( ()=>_maximumAllowedMemorySizeInMegabytes, ()=>10000 );
			// The maximum size is read from an overridable field whose default is 10000 megabytes,
			// and it is set on the thrower right after construction.
			_proactiveOutOfMemoryExceptionThrower = container.RegisterSingleton( ()=>
				new ProactiveOutOfMemoryExceptionThrower( SchedulerDelayedJobExecuter(), KernelLogger(), CommonContainer.CurrentTimeProvider(), true, false )
					{
						MaximumAllowedMemorySizeInMegabytes = _maximumAllowedMemorySizeInMegabytes()
					} );
			// Resolving the thrower at start-up creates it, whether or not the scheduled once-only
			// task has run yet.
			eagerObjectsInitializer.Add( ()=>_proactiveOutOfMemoryExceptionThrower() );
			// The memory usage daemon is started asynchronously from its eager action.
			var memoryUsageLoggingDaemon	= RegisterSingleton( ()=>new MemoryUsageLoggingDaemon( SchedulerDelayedJobExecuter(), KernelLogger(), false ) );
			eagerObjectsInitializer.Add( ()=>memoryUsageLoggingDaemon().StartAsync() );

			//
			// Transactions.
			//
			TimePollingDelayedJobExecuter	= RegisterSingleton( ()=>new TimePollingDelayedJobExecuter(
				new Enterprise.Common.Scheduling.DelayedJobExecuter( GeneralExecuter() ),
				TimeSpan.FromSeconds(1),
				CommonContainer.CurrentTimeProvider() ) );
				
			// Every delayed job in the container passes through this registration: it wraps the
			// time-polling executer, which polls every second and runs jobs on GeneralExecuter, so
			// that execution context is preserved. ExecutionContextManager fills both context
			// arguments.
			SchedulerDelayedJobExecuter		= container.RegisterSingleton<IDelayedJobExecuter>( ()=>
				new ExecutionContextAwareDelayedJobExecutorWrapper(
					TimePollingDelayedJobExecuter(),
					CommonContainer.ExecutionContextManager(),
					CommonContainer.ExecutionContextManager() ) );
			// The decorator is registered under ITimeoutingExecuter, so every consumer gets the
			// version whose name says it prohibits use inside a transaction, running on
			// GeneralExecuter.
			TimeoutingExecuter				= container.RegisterSingleton<ITimeoutingExecuter>( ()=>
				new InsideTransationProhibitingTimeoutingExecuterDecorator( 
					new TimeoutingExecuter( 
						GeneralExecuter(),
						CommonContainer.CurrentTimeProvider() )
						) );

			//
			// Database settings.
			//
			_databaseConnectionTimeout			= container.RegisterOverridableSingleton( ()=>_databaseConnectionTimeout, ()=>120 );
			// The method group is passed as the factory itself. Because the registration is a
			// singleton, all earlier references to SqlConnectionFactory share one configured
			// factory.
			SqlConnectionFactory				= container.RegisterSingleton<IDatabaseConnectionFactory>( CreateConfiguredSqlConnectionFactory<IBackendDatabaseConfiguration2> );
			// The deadlock check interval defaults to 11 minutes and can be overridden through its
			// field.
			_deadlockInterval					= container.RegisterOverridableSingleton( ()=>_deadlockInterval, ()=>TimeSpan.FromMinutes(11) );
			// The watchdog uses the crash dump creator, failure statistics sender and failure
			// event saver. ProcessFailureEventSaver is assigned further down.
			DeadlockWatcher						= container.RegisterSingleton<BusinessRules.Scanning.IDeadlockWatcher>( ()=>new BusinessRules.Scanning.DeadlockWatcher( SchedulerDelayedJobExecuter(),_deadlockInterval(),CrashDumpCreator(), KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender(),this.ProcessFailureEventSaver()  ) );

			//
			// Configuration.
			//
			EventRegistry						= container.RegisterSingleton<Common.Logging.EventRegistry>( ()=>StartupContainer.LoggerEventsContainer.LoggerEventRegistry() );
			// The accepted domains cache is reset once a day by default.
			_acceptedDomainsCacheResetInterval	= RegisterOverridableSingleton( ()=>_acceptedDomainsCacheResetInterval, ()=>TimeSpan.FromDays(1) );
			// The provider reads domains through the directory entry factory and the configuration
			// partition path resolver. It schedules cache resets on SchedulerDelayedJobExecuter
			// and is told whether this is a stub installation.
			AcceptedDomainsProvider				= RegisterSingleton( ()=> new AcceptedDomainsProvider(
													ConfigurationContainer.DirectoryEntryFactory(),
													ConfigurationContainer.ActiveDirectoryConfigurationPartitionPathResolver(),
													SchedulerDelayedJobExecuter(),
													KernelLogger(),
													_acceptedDomainsCacheResetInterval(),
													CommonContainer.ResourceProvider(), 
													ConfigurationContainer.IsStubInstallation()) );
			eagerObjectsInitializer.Add( ()=>AcceptedDomainsProvider()	);  //Заполним кэш доменами

			//
			// Backup email.
			//
			var rsaSignatureManager = RegisterSingleton( ()=>new RsaSignatureManager() );
			// Signature expiry defaults to 30 minutes and can be overridden through its field.
			_signatureExpirationTimeout = container.RegisterOverridableSingleton( ()=>_signatureExpirationTimeout, ()=>TimeSpan.FromMinutes(30) );
			
			// Generator and validator share one RsaSignatureManager and schedule work on
			// SchedulerDelayedJobExecuter.
			SignatureHeadersGenerator = RegisterSingletonWithPersistenceManager(
				()=>new SignatureHeadersGenerator(
							rsaSignatureManager(), 
							SchedulerDelayedJobExecuter() ),
							(configurer, item )=>
							{
								// The generator gets the private key subset and the server product
								// installation.
								configurer.AddPersistedProperty( ()=>item.PrivateKeySubset );
								configurer.AddPersistedProperty( ()=>item.ServerProductInstallation );
							} );

			// The validator also takes the email address validator and the current time provider.
			// Only the public key list is bound.
			SignatureHeadersValidator = RegisterSingletonWithPersistenceManager(
				()=>new SignatureHeadersValidator(
							CommonContainer.CurrentTimeProvider(),
							ConfigurationContainer.EmailAddressValidator(),
							rsaSignatureManager(), 
							SchedulerDelayedJobExecuter() ),

							(configurer, item) =>
							{
								// The public key list is the only subset the persistence
								// configurer binds on the validator.
								configurer.AddPersistedProperty( () => item.PublicKeyListSubset );
							} );

			//
			// Statistics.
			//
			var reportGenerationTaskRunner = RegisterLoggingSingleton(
				()=>new ReportGenerationTaskRunner(
						WatchdogStatisticsContainer.ReportGenerationTaskArguments()
						,ConfigurationContainer.ConfigManager()
					)
					, ()=> WatchdogLoggingContainer.ReportsLogger() );

			// The watchdog services TCP port defaults to 13100 and can be overridden through its
			// field.
			_watchdogServicesTcpPort = container.RegisterOverridableSingleton( ()=>_watchdogServicesTcpPort, ()=>13100 );

			// The provider factory is built on the resolved port and wrapped in a disposable
			// adapter before being exposed as IProviderFactory.
			RemoteProviderFactory	= container.RegisterSingleton<IProviderFactory>( ()=>new DisposableProviderFactoryAdapter( new WatchdogProviderFactory( _watchdogServicesTcpPort() ) ) );

			// The provider reads interceptor-specific information through ConfigManager.
			var interceptorSpecificInformationProvider = container.RegisterSingleton<IInterceptorSpecificInformationProvider>( ()=>new InterceptorSpecificInformationProvider( ConfigurationContainer.ConfigManager() ) );

			//
			// Services.
			//
			
			//
			// Создадим компонент записывающий события Крэша (ислючения и остановки из-за здоровья) в конфиг.
			//

			this.ProcessFailureEventSaver = RegisterSingleton( () => new ProcessFailureEventSaver( ConfigurationContainer.ConfigManager() ) );
			
			// This publisher exposes only the watchdog ILogger, secured for internal users.
			_internalUnsecureCoreCriticalServicesPublisher = RegisterSingleton( ()=> 
				CreateInternalServicePublisher(
					new[]
					{
						CreatePublishedService<ILogger>( WatchdogLoggingContainer.Logger() )
					},
					securityType				: WcfServicePipeSecurityType.InternalUsers ) );

			// State-change notification messages have a 10-minute cooldown by default.
			_ksnStateChangeMessagesCooldownInterval = RegisterOverridableSingleton( ()=>_ksnStateChangeMessagesCooldownInterval, ()=>TimeSpan.FromMinutes(10) );
			
			// The notifier sends email asynchronously and logs under the "Kernel" name. Email,
			// notification list, licensing, cloud settings and notified-state subsets are bound
			// onto it. The same instance is published on two internal pipes.
			_ksnStateChangeNotifier = RegisterSingletonWithPersistenceManager( ()=>
				new KsnStateChangeNotifier( 
						CommonContainer.ResourceProvider(),
						WatchdogLoggingContainer.AsyncEmailSender(),
						WatchdogLoggingContainer.CreateComponentLogger<KsnStateChangedEvent>( "Kernel" ),
						CommonContainer.CurrentTimeProvider(),
						_ksnStateChangeMessagesCooldownInterval(),
					    ConfigurationContainer.ConfigManager()),
					    ( configurator, notifier )=>
					    {
						    configurator.AddPersistedProperty( ()=>notifier.EmailSendingSettings );
						    configurator.AddPersistedProperty( ()=>notifier.NotificationListSubset );
							configurator.AddPersistedProperty( ()=>notifier.LicensingStatusSubset );
							configurator.AddPersistedProperty( ()=>notifier.KsnCloudSettingsSubset );
							configurator.AddPersistedProperty( ()=>notifier.KsnNotificatedStateSubset );
					    } );
			
			// This publisher exposes settings transports, crash statistics and the notifier,
			// secured as InternalKsc.
			_internalCoreCriticalServicesPublisher	= RegisterSingleton( () => CreateInternalServicePublisher(
				new[]
				{
					CreatePublishedService<Enterprise.Configuration.Transport.ISettingsService>( ConfigurationContainer.InternalSettingsTransport() ),
					CreatePublishedService<IServerInProfileWritableSettingsService>( ConfigurationContainer.InternalServerInProfileWritableSettingsTransport() ),
					CreatePublishedService<IProcessCrashStatisticsSender>( KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender() ),
					CreatePublishedService<IKsnStateChangeNotifier>( _ksnStateChangeNotifier() )
				},
				securityType				: WcfServicePipeSecurityType.InternalKsc
				) );

			//
			// Создание и настройка контракта для взаимодействия с перехватчиками.
			//
			_interceptorServicesPublisher			= RegisterSingleton( ()=> 
				{
					// The list holds factories, not services. Each transport is resolved only when
					// Select enumerates the list inside the publisher.
					List<Func<PublishedService>> services	= new List<Func<PublishedService>>();
					services.Add( ()=>CreatePublishedService<IOrderedLoaderController<ILicensingStatusChangedHandler>>( LicensingFacadeContainer.LicensingStatusListenerController() ) );
					services.Add( ()=>CreatePublishedService<IOrderedLoaderController<BusinessRules.SecurityForExchange.AntiSpamFilterUpdateTaskExecuted.IAntiSpamFilterUpdateTaskExecutedNotificationListener>>( AntiSpamContainer.AntiSpamFilterUpdateTaskExecutedController() ) );
					services.Add( ()=> CreatePublishedService<IProfileSettingsForAntivirusService>( ConfigurationContainer.ProfileSettingsForAntivirusServiceTransport() ) );
					services.Add( ()=> CreatePublishedService<IProfileSettingsForAntiPhishingService>( ConfigurationContainer.ProfileSettingsForAntiPhishingServiceTransport() ) );
					services.Add( ()=> CreatePublishedService<IProfileSettingsForAntiSpamService>( AntiSpamContainer.ProfileSettingsForAntiSpamServiceTransport() ) );

					// Select is deferred, so the services are created while the publisher consumes
					// the sequence.
					return CreateInternalServicePublisher( 
						services.Select( service=>service() ),
						securityType				: WcfServicePipeSecurityType.InternalUsersAndQuarantine );
				} 
				);
				
			//
			// Создание и настройка контракта для взаимодействия с Ksc.
			//
			_kscServicesPublisher					= RegisterSingleton( ()=>
					CreateInternalServicePublisher(
					new[]
					{
						CreatePublishedService<ISettingsForKscTransferService<Renvilia.Containers.Licensing.LicensingSubsetForKsc, ISettingsSubset>>( ConfigurationContainer.LicensingSubsetForKscProvider() ),
						CreatePublishedService<ISettingsForKscTransferService<Renvilia.Containers.Antivirus.AntivirusAntispamSubsetForKsc, ISettingsSubset>>( ConfigurationContainer.AntivirusAntispamSubsetForKscProvider() ),
						CreatePublishedService<ISettingsForKscTransferService<Renvilia.Containers.AntiPhishing.AntiPhishingSubsetForKsc, ISettingsSubset>>( ConfigurationContainer.AntiPhishingSubsetForKscProvider() ),
						
						CreatePublishedService<BusinessRules.RequestResponse.IRequestResponseHandlerExecutor>( SocketRequestHandlerExecutorComposite ),
						CreatePublishedService<Enterprise.Common.Ksn.IKsnStateChangeNotifier>( _ksnStateChangeNotifier() ),
					},
					securityType				: WcfServicePipeSecurityType.InternalKsc
				) );
			
			// Role based authorization
			_roleBasedAuthorizationManagerLogger	= RegisterSingleton( ()=>new ComponentLogger<RoleBasedAuthorizationManagerLoggingEvents>( WatchdogLoggingContainer.Logger(), EventRegistry(), "Kernel" ) );
			
			//
			// Создание и настройка контракта для взаимодействия с OptionalServices.
			//
			
			OptionalServices						= new List<Func<PublishedService>>();
			// Because Select is deferred, services added to OptionalServices after this line are
			// still published, provided they are added before the publisher enumerates the
			// sequence.
			_optionalServicesPublisher				= RegisterSingleton( ()=>new WcfServicesPublisher( 
				OptionalServices.Select( 
					service=>service() ), 
					new WatchdogPipelineEndpointDescriber( securityType : WcfServicePipeSecurityType.InternalUsers ) ) );
			

			//
			// Создание и настройка контракта для взаимодействия со всеми кроме госта.
			//
			_externalCommonServicesPublisher = RegisterSingleton( ()=> 
				CreateExternalServicePublisher(
					new[]
					{
						CreatePublishedService<IConnectionManagementService>( ConnectionManagementService( false ) ),
					},
					(Common.ActiveDirectoryConfigurationStorage.UserRole[])Enum.GetValues( typeof( Common.ActiveDirectoryConfigurationStorage.UserRole ) ) ) );
			
			//
			// Создание и настройка контракта для взаимодействия со всеми администраторами продукта, авторизованными, хоть на каком-то уровне.
			//
			_externalAnyAdministratorServicesPublisher = RegisterSingleton( ()=> 
					CreateExternalServicePublisher(
					new[]
					{
						CreatePublishedService<Configuration.SecurityForExchange.AntivirusSettingsNotification.IAntivirusSettingsChangedNorificationListenerController>( AntivirusAntispamControllerContainer.EntriiAntivirusSettingsChangedNotificationController() ),
						CreatePublishedService<BusinessRules.Notifications.IObjectActionNotificationListener2>( NotificationSender() ),
						CreatePublishedService<BusinessRules.Notifications.INotificationServerActions>( NotificationSender().NotificationServerActions ),
						CreatePublishedService<BusinessRules.Notifications.IScheduleWriteAccess>( ConfigurationContainer.ConfigManager() ),
						CreatePublishedService<IExchangeServerRawStatistics>( WatchdogLoggingContainer.RawEmailSender() ),
						CreatePublishedService<Common.DatabaseAccess.Synchronization.RemoteAccess.ISqlDeadlockCsrfCleanerService>( watchdogLifeCycleLogger().SqlDeadlockCsrfCleanerService() ),
					},
					(Common.ActiveDirectoryConfigurationStorage.UserRole[])Enum.GetValues( typeof( Common.ActiveDirectoryConfigurationStorage.UserRole ) ) ) );
			
			//
			// Создание и настройка контракта для взаимодействия с теми, кто управляет.
			//
			_externalProductAdministratorsAndAvSecurityOfficersServicesPublisher = RegisterSingleton( ()=> 
					CreateExternalServicePublisher(
						new[]
						{
							CreatePublishedService<BackupServices.ClientFacade.IServerBackupPresentation>( WatchdogBackupContainer.ServerBackupPresentation() ),
							CreatePublishedService<BackupServices.ClientFacade.IProfileBackupPresentation>( WatchdogBackupContainer.ProfileBackupPresentation() ),
							CreatePublishedService<BackupServices.ClientFacade.IBackupObjectSender>( WatchdogBackupContainer.BackupObjectSender() ),
							CreatePublishedService<BackupServices.ClientFacade.IBackupPresentation>( WatchdogBackupContainer.BackupPresentation() ),
							CreatePublishedService<IRemoteTaskManager>( _remoteTaskManager() ),
							CreatePublishedService<Common.Scheduling.IAntivirusBackgroundScanningRemoteTaskManager>( AntivirusBackgroundScanningRemoteTaskManager() ),
							CreatePublishedService<Common.Scheduling.IAntivirusOnDemandScanningRemoteTaskManager>( AntivirusOnDemandScanningRemoteTaskManager() ),
							CreatePublishedService<Common.Dashboard.IDashboardDataProvider>( WatchdogDashboardContainer.DashboardDataProvider() ),
							CreatePublishedService<Statistics.Automation.IServerReportStatisticsDataLoader>( WatchdogStatisticsContainer.StatisticsComponentContainer.ServerReportStatisticsDataLoader() ),
							CreatePublishedService<Common.Configuration.BigListStorage.ITransportBigListSubsetModifier>( ConfigurationContainer.TransportBigListSubsetModifier() ),
							CreatePublishedService<Enterprise.Configuration.Transport.ISettingsService>( ConfigurationContainer.SettingsWcfTransport() ),
						
							// Licensing
							CreatePublishedService<Enterprise.Common.Licensing.ILicensingStatusProvider>(_readOnlyBaseLicensingProviderForUi() ),
						},
						Common.ActiveDirectoryConfigurationStorage.UserRole.KsnProcessing,
                        Common.ActiveDirectoryConfigurationStorage.UserRole.Security,
						Common.ActiveDirectoryConfigurationStorage.UserRole.Reports ) );
						
			//
			// Создание и настройка контракта для взаимодействия с администраторами продукта.
			//
			_externalProductAdministratorServicesPublisher	= RegisterSingleton( ()=> 
					CreateExternalServicePublisher(
					new[]
					{
						CreatePublishedService<IProductRegistrationService>( ProductRegistrationService() ),
						CreatePublishedService<IExtensionOrReinstallProductFactService>( ConfigurationContainer.ExtensionOrReinstallProductFactService() ),
						CreatePublishedService<Enterprise.Common.Licensing.ILicensingProvider>( BaseLicensingProviderForUi() ),
					},
					Common.ActiveDirectoryConfigurationStorage.UserRole.NetworkOperator,
					Common.ActiveDirectoryConfigurationStorage.UserRole.DomainAdmins,
					Common.ActiveDirectoryConfigurationStorage.UserRole.EnterpriseAdmins ) );
					
			// This aspect applier is built with no interceptor, unlike the execution-context
			// applier above.
			var aspectApplier				= RegisterSingleton( ()=>new AspectApplier() );
			
			// Create and setup services available to all: anonymous contract for monitoring and diagnostic.
			_externalWatchdogServicesPublisher	= RegisterSingleton( ()=> 
				{
					// The crash reporting container returns an object exposing both the crash-dump
					// archive service and the diagnostics service.
					var crashDumpArchiveRemoteAccessService	= CrashReportingDiagnosticsContainer.GetRemoteAccessServices( SchedulerDelayedJobExecuter(), CommonContainer.CurrentTimeProvider() );

					// Casting Enum.GetValues of UserRole yields every role value, so this
					// anonymous monitoring contract is open to every role.
					return CreateExternalServicePublisher(
					new[]
					{
						CreatePublishedService<Enterprise.Common.Logging.ILogger>( WatchdogLoggingContainer.Logger() ),
						CreatePublishedService<IWatchdogService>( WatchdogProcessService() ),
						CreatePublishedService<BusinessRules.Scanning.IWatchdogCustomService>( watchdogLifeCycleLogger().ShutdownAccessServiceRemoteAccess() ),
						CreatePublishedService<ICrashDumpArchiveRemoteAccessService>( crashDumpArchiveRemoteAccessService.CrashDumpArchiveRemoteAccessService ),
						CreatePublishedService<IMainProcessDiagnosticsService>( crashDumpArchiveRemoteAccessService.MainProcessDiagnosticsService ),
					},
					(Common.ActiveDirectoryConfigurationStorage.UserRole[])Enum.GetValues( typeof( Common.ActiveDirectoryConfigurationStorage.UserRole ) ) );
				} );
			
			// Report area descriptors are built from resources and ConfigManager.
			ReportAreaDescriptorProvider		= RegisterSingleton( ()=>new ReportAreaDescriptorProvider(
					new ReportAreaDescriptorParameters( CommonContainer.ResourceProvider(), ConfigurationContainer.ConfigManager() ) ) );
					
			// The cluster status provider combines the DAG cluster watcher with the resolved
			// server FQDN.
			ExchangeClusterStatusProvider		= RegisterSingleton( ()=>new ExchangeClusterStatusProvider(
					ConfigurationContainer.DagClusterWatcher(),
					ServerFqdn() ) );
					
			// ShutdownStatusManager is created with no dependencies.
			ShutdownStatusManager = RegisterSingleton( ()=>new ShutdownStatusManager() );
			
			// The group members provider wraps the data provider from the configuration container.
			GroupMembersProvider	        = RegisterSingleton( ()=>new ActiveDirectoryGroupMembersProvider( ConfigurationContainer.ActiveDirectoryGroupMembersDataProvider() ) );

			// Loading is the constructor's last step. The optional container is named by a full
			// type-name string and receives the underlying container, the initializer and this
			// instance. Registrations made there, such as entries in OptionalServices, can
			// therefore use everything registered above.
			Common.Containers.OptionalContainerLoader.Load(
				"Renvilia.Containers.ReactiveTests.Optional.WatchdogReactiveTestsContainer",
				base.Container,
				eagerObjectsInitializer,
				this );
		}
	}
	
}
