/*
 * Builds the logging, e-mail and audit-log services of the watchdog process as lazily created
 * singletons on top of a parent WatchdogContainer. The constructor only registers factories, so
 * nothing is built until a factory delegate is invoked. Many lambdas read fields and properties
 * that are assigned further down the constructor, so no factory may run before the constructor has
 * finished. Objects needed at startup are queued on the eager objects initializer. The public
 * methods wrap services in logging interceptors using the verbose describers registered here.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using BusinessRules.Antivirus;
using BusinessRules.Antivirus.OnProcessedActions;
using BusinessRules.Scanning.Logging;
using Common.Configuration;
using Common.Emailing;
using Common.Logging;
using Configuration.SecurityForExchange;
using Configuration.SecurityForExchange.Antivirus;
using Configuration.SecurityForExchange.ExchangeAuthentication;
using Configuration.SecurityForExchange.Notifications;
using Enterprise.Common;
using Enterprise.Common.Aop;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Utilities;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Logging;
using Enterprise.Logging;
using Enterprise.Logging.AdvancedProtection;
using Enterprise.Logging.Aggregation;
using Enterprise.Logging.Aop;
using Enterprise.Logging.ComponentLogging;
using Enterprise.Logging.CsvFileLogger;
using Enterprise.Logging.TraceListeners;
using ExchangeWebServicesMailSender;
using InterceptorContext;
using Renvilia.Containers.Watchdog.Logging;
using QuarantineBackup.Adapters;
using Resources.Brand.Invariant;
using Statistics.Reports.Logging;
using Watchdog.Implementation.Emailing;
using Watchdog.Implementation.Logging;
using BackupLogEventType = BackupServices.ClientFacade.BackupLogEventType;

namespace Renvilia.Containers.Watchdog
{
	/// <summary>
	/// Exposes each service as a Func; invoking a Func returned by RegisterSingleton is how a
	/// caller obtains the shared instance.
	/// </summary>
	public sealed class WatchdogLoggingContainer : LiteContainerBase, ILoggingLiteContainer
	{
		private readonly Func<ILogger> _configurableLogger;
		private readonly Func<ITraceListener> _emailLogTraceListener;
		/// <summary>
		/// A describer instance separate from ShouldLogVerboseDescriber; no persisted configuration
		/// is attached to it in this class, and only AddAlwaysVerboseLoggingAspect uses it.
		/// </summary>
		private readonly Func<IShouldLogVerboseDescriber> _alwaysVerboseShouldLogVerboseDescriber;
		/// <summary>
		/// Wraps the same instance that ShouldLogVerboseDescriber returns and attaches its
		/// Configuration property to the persistence manager.
		/// </summary>
		private readonly Func<IShouldLogVerboseDescriber> _configuredShouldLogVerboseDescriber;
		private readonly Func<TraceListenerAggregatingDecorator> _aggregatedEmailLogTraceListener;
		private readonly Func<TimeSpan> _logsArchivingPollPeriod;
		private readonly Func<TimeSpan> _logsFolderCleanupPollPeriod;
		private readonly WatchdogContainer _watchdogContainer;
		/// <summary>
		/// Not a singleton: each call builds a new ShutdownableAdvancedProtectionLogger around the
		/// shared CSV logger, so each facility below holds its own wrapper.
		/// </summary>
		private readonly Func<ICsvDataLogger<AdvancedProtectionCsvLogEntry>> _advancedProtectionLogger;
		private readonly Func<bool> _logObjectDeletedFromBackupEvent;

		public WatchdogLoggingContainer(ILiteContainerContentManager container,
			WatchdogContainer watchdogContainer,
			IEagerObjectsInitializer eagerObjectsInitializer,
			bool shouldWriteOnlyErrors) : base(container)
		{
			// Stored because the helper methods below and several lambdas read the parent through
			// this field after the constructor returns.
			_watchdogContainer = watchdogContainer;
			// Scanning-message CSV log named "MessageProcessing" with a ".csv" extension; all
			// dependencies are passed as delegates, so they resolve only when the CSV logger is
			// first built.
			CsvFileLoggerContainer = new CsvFileLoggerContainer<ScanningLoggerMessage>(
				base.Container,
				() => watchdogContainer.CommonContainer.InstallationPathResolver(),
				() => watchdogContainer.CommonContainer.CurrentTimeProvider(),
				() => watchdogContainer.ConfigurationContainer.SubsetTypeManager(),
				() => watchdogContainer.ConfigurationContainer.ConfigManager(),
				() => watchdogContainer.ConfigurationContainer.SubsetUpdatesEventSource(),
				"MessageProcessing",
				() => watchdogContainer.KernelLogger(),
				() => watchdogContainer.LoggingFallbackManager(),
				() => watchdogContainer.CommonContainer.ResourceProvider(),
				".csv"
				);


			var aggregatedEventLogTraceListener = RegisterSingleton(() => watchdogContainer.StartupContainer.AggregatedEventLogTraceListener());
			// Full product logger: a decorator that consults the verbose describer and
			// shouldWriteOnlyErrors, over one Logger that fans each entry out to the event log,
			// the rolling file and the aggregated e-mail listener; it reads
			// _aggregatedEmailLogTraceListener and ShouldLogVerboseDescriber, which are assigned
			// later, when it runs.
			_configurableLogger = RegisterSingleton(() =>
					new ConfigurableLoggerDecorator(
						ShouldLogVerboseDescriber(),
						new Logger(new AggregateTraceListener(
							new ITraceListener[]
							{
								aggregatedEventLogTraceListener(),
								watchdogContainer.WatchdogRollingFileTraceListener(),
								_aggregatedEmailLogTraceListener()
							}), true),
						shouldWriteOnlyErrors
					));


			// The first delegate reads the field this statement assigns, so it yields a usable
			// value only after the call has returned; EmailSendingSettingsSubset and
			// NotificationListSubset are registered as persisted properties.
			_emailLogTraceListener = watchdogContainer.RegisterSingletonWithPersistenceManager(
					() =>   // factory
						_emailLogTraceListener,

					() => // listener construction
						new WatchdogEmailTraceListener(
								watchdogContainer.WatchdogLoggingContainer.AsyncEmailSender(),
								new ComponentLogger(watchdogContainer.StartupContainer.EmergencyLogger(),
									watchdogContainer.EventRegistry(), "Kernel"),
								watchdogContainer.CommonContainer.ResourceProvider()),

					(configurer, item) => // persisted properites
						configurer.AddPersistedProperty(() => item.EmailSendingSettingsSubset, false)
							.AddPersistedProperty(() => item.NotificationListSubset, false));

			// E-mail log path: entries pass a filter built from the "emailLog" event filter at
			// Warning severity, and repeated entries with the same text are grouped over a
			// 30-minute window before they reach the e-mail trace listener.
			_aggregatedEmailLogTraceListener = RegisterSingleton(() =>
					new TraceListenerAggregatingDecorator(
						_emailLogTraceListener(),
						new AggregatingSameTextEntriesGrouperFactory(
							watchdogContainer.SchedulerDelayedJobExecuter(),
							watchdogContainer.EventRegistry(),
							watchdogContainer.CommonContainer.CurrentTimeProvider(),
							TimeSpan.FromMinutes(30),
							FirstElementAggregationHandling.WriteFirstEntryImmediatelyAndTheNextOnlyAfterTimeout,
							watchdogContainer.CommonContainer.ResourceProvider(),
							watchdogContainer.CommonContainer.RegionalSettingsCulture()
							),
						new TraceListenerFilter(
							watchdogContainer.EventRegistry().GetEventFilter("emailLog"),
							EventSeverity.Warning)));

			// The message builder factory is shared by the facade and by every signing sender it
			// creates; its e-mail settings and authentication login and password are persisted
			// properties.
			var transportingMessageBuilderFactory = watchdogContainer.RegisterSingletonWithPersistenceManager(
					() =>
						new EwsMessageBuilderFactory(watchdogContainer.CommonContainer.UiCulture(),
							watchdogContainer.EmailSenderLogger(),
							watchdogContainer.CommonContainer.ResourceProvider()),

					(configurer, item) => // persisted properites
						configurer.AddPersistedProperty(() => item.EmailSendingSettingsSubset, false)
							.AddPersistedProperty(() => item.AuthenticationLoginSubset, false)
							.AddPersistedProperty(() => item.AuthenticationPasswordSubset, false));

			NotificationsSenderAddressProvider = RegisterSingleton(() => new EwsNotificationsSenderAddressProvider(watchdogContainer.ExchangeServiceFactory()));
			// The inner lambda builds a new SigningEmailSenderWrapper over a new
			// RenviliaEmailSender each time the facade invokes it; the builder factory and the
			// sender address provider stay singletons.
			Func<IRenviliaEmailSender> rawEmailSenderFactory = RegisterSingleton<IRenviliaEmailSender>(
								() =>
									new ExchangeMailSenderFacadeWrapper(
											watchdogContainer.EmailSenderLogger(),
											watchdogContainer.CommonContainer.ResourceProvider(),
											transportingMessageBuilderFactory(),
											() => new SigningEmailSenderWrapper(
														new RenviliaEmailSender(transportingMessageBuilderFactory()),
														watchdogContainer.SignatureHeadersGenerator(),
														NotificationsSenderAddressProvider())));
			// The raw sender factory is passed through the parent's RegisterLoggingSingleton with
			// EmailSenderLogger, and that result is what AsyncEmailSender and other callers use.
			RawEmailSender = watchdogContainer.RegisterLoggingSingleton(rawEmailSenderFactory, () => watchdogContainer.EmailSenderLogger());
			// Queues sends on EmailSenderExecuter; the e-mail trace listener reaches this sender
			// through the parent's WatchdogLoggingContainer property.
			AsyncEmailSender = RegisterSingleton<IAsyncEmailSender>(
					() =>
						new AsyncEmailSender(RawEmailSender(), watchdogContainer.EmailSenderExecuter()));
			// Registered through the container argument instead of this class's own
			// RegisterSingleton.
			ReportEventsLogger = container.RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<ReportEvents>("Reports"));
			ReportsLogger = RegisterSingleton(() => watchdogContainer.CreateComponentLogger("Reports"));

			ObjectStoreLogger = RegisterSingleton(() => watchdogContainer.CreateComponentLogger("ObjectStore"));
			var backupObjectLogger = RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateObjectLogger<BackupLogEventType>("Backup"));
			// Overridable default of true, passed to BackupLoggingExecuter when that object is
			// built.
			_logObjectDeletedFromBackupEvent = RegisterOverridableSingleton(() => _logObjectDeletedFromBackupEvent, () => true);
			BackupLoggingExecuter = RegisterSingleton(() =>
				new BackupLoggingExecuter(
							watchdogContainer.WatchdogBackupContainer.BackupEventsManager(),
							watchdogContainer.WatchdogBackupContainer.BackupLogger(),
							watchdogContainer.WatchdogBackupContainer.TypedMetadataParser(),
							watchdogContainer.CommonContainer.ResourceProvider(),
							backupObjectLogger(),
							watchdogContainer.KscIntegrationContainer.EventsNotifier(),
							_logObjectDeletedFromBackupEvent()
							));
			// Nothing in this class invokes BackupLoggingExecuter, so this eager step is what
			// creates it at startup.
			eagerObjectsInitializer.Add(() =>
				{
					BackupLoggingExecuter();
				});

			ShouldLogVerboseDescriber = RegisterSingleton(() => new ShouldLogVerboseDescriber<ILoggerSettingsSubset2>());
			// The construction delegate returns the ShouldLogVerboseDescriber singleton, so the
			// persisted Configuration is applied to the same describer that the logger, the
			// interceptors and the aspect applier consult.
			_configuredShouldLogVerboseDescriber = watchdogContainer.RegisterSingletonWithPersistenceManager<IShouldLogVerboseDescriber, ShouldLogVerboseDescriber<ILoggerSettingsSubset2>>(() => _configuredShouldLogVerboseDescriber,
					() => ShouldLogVerboseDescriber(),
					(configurer, item) => configurer.AddPersistedProperty(() => item.Configuration, false));
			// Invoked eagerly so the shared describer is wired to persisted configuration at
			// startup, before logging first reads it.
			eagerObjectsInitializer.Add(() =>
				{
					_configuredShouldLogVerboseDescriber.Invoke();
				});

			_alwaysVerboseShouldLogVerboseDescriber = RegisterSingleton(() => new ShouldLogVerboseDescriber<ILoggerSettingsSubset2>());
			// Default aspect applier that logs through KernelLogger with the configured verbose
			// describer.
			LoggingAspectApplier = RegisterSingleton(() => CreateLoggingAspectApplier(ShouldLogVerboseDescriber(), watchdogContainer.KernelLogger()));

			// Swappable logger that first writes to the emergency logger, with
			// logs\WatchdogStartup.log resolved under the installation path as a dedicated startup
			// log.
			var loggerSwapper = RegisterSingleton(
					() => new SwappableLoggerWithDevotedStartupLogFile(
						new SwappableLogger(
							watchdogContainer.StartupContainer.EmergencyLogger()),
							watchdogContainer.CommonContainer.InstallationPathResolver().Resolve(@"logs\WatchdogStartup.log")));

			// Replaces the emergency implementation with the full configurable logger; until this
			// eager step runs, entries written through Logger take the startup path.
			eagerObjectsInitializer.Add(() =>
				{
					loggerSwapper().SetFullblownImplementation(_configurableLogger());
				});

			// Every entry goes both through the error interceptor, which also takes the reactive
			// tests event raiser, to the swappable logger and to the post-mortem trace listener.
			Logger = RegisterSingleton(() =>
			{
				return new AggregateLogger(
					new ILogger[]
					{
						new ErrorsInterceptor(loggerSwapper(),
							watchdogContainer.ReactiveTestsEventRiser()),

						// this logger writes to special destination only informaiton needed by developers for different kind of
						// post-mortem analysison in case of trouble but without interrupting product execution flow
						new Logger(new PostMortemAnalysisFacilitatingTraceListener(TextFormatterFactory.CreateOrdinalProductLogFormatter()), true) 
					});
			});

			LoggingMethodInterceptor = RegisterSingleton(() => CreateLoggingInterceptor(watchdogContainer.KernelLogger(), ShouldLogVerboseDescriber()));

			var logsHandlingEventsReactiveLogger = RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<LogsHandlingEvents>("Kernel"));
			// The folder name comes from the brand resources and is resolved against the
			// installation path when the provider is first built.
			var logsFolderPathProvider = RegisterSingleton(
					() =>
					{
						var resources =
							new RenviliaResources(watchdogContainer.CommonContainer.ResourceProvider());
						return
							new LogsFolderPathProvider(watchdogContainer.CommonContainer.InstallationPathResolver(), resources.LogsFolder);
					});
			// Overridable 60-second poll period, read once when the archiving daemon is built.
			_logsArchivingPollPeriod = RegisterOverridableSingleton(() => _logsArchivingPollPeriod, () => TimeSpan.FromSeconds(60));
			var logsArchivingDaemon = RegisterSingleton(() =>
				new LogsArchivingDaemon(
							_watchdogContainer.SchedulerDelayedJobExecuter(),
							new OutprocLogArchiver(),
							logsFolderPathProvider(),
							_watchdogContainer.SupportInformationLogger(),
							logsHandlingEventsReactiveLogger(),
							_logsArchivingPollPeriod(),
							_watchdogContainer.KernelLogger()));


			// Overridable 30-minute poll period for folder cleanup.
			_logsFolderCleanupPollPeriod = RegisterOverridableSingleton(() => _logsFolderCleanupPollPeriod, () => TimeSpan.FromMinutes(30));

			var logsFolderCleanupDaemon = RegisterSingleton(() =>
					{
						// DaysToKeepLog is passed as a lambda, so the logger settings subset is
						// loaded again on each evaluation and a changed retention period applies
						// without rebuilding the cleaner; the installer log file name is excluded
						// from cleanup.
						var logsCleanuper = new LogsFolderCleanuper(
							() => _watchdogContainer.ConfigurationContainer.ConfigManager().Load<ILoggerSettingsSubset2>().DaysToKeepLog,
							_watchdogContainer.CommonContainer.CurrentTimeProvider(),
							FilesExcludedFromCleanupProvider.GetFileNamesExcludedFromCleanup(
								_watchdogContainer.CommonContainer.ResourceProvider().GetString_Installer_InstallationLogFileName()));
						return new LogsFolderCleanupDaemon(
							_watchdogContainer.SchedulerDelayedJobExecuter(),
							logsCleanuper,
							logsFolderPathProvider(),
							_watchdogContainer.SupportInformationLogger(),
							logsHandlingEventsReactiveLogger(),
							_logsFolderCleanupPollPeriod(),
							_watchdogContainer.KernelLogger());
					});
			// The two daemons above take the parent's SupportInformationLogger, not this property.
			SupportInformationLogger = RegisterSingleton(() => new SupportInformationLogger(watchdogContainer.CreateComponentLogger<SupportInformationEvent>("Kernel")));
			// Both daemons are created only here; no other code in this class invokes them.
			eagerObjectsInitializer.Add(() => logsArchivingDaemon());
			eagerObjectsInitializer.Add(() => logsFolderCleanupDaemon());

			// Second CSV log container for advanced protection entries, with its own file name
			// prefix and extension but the same dependency delegates as the scanning log.
			var advancedProtectionLogger = new CsvFileLoggerContainer<AdvancedProtectionCsvLogEntry>(
				base.Container,
				() => watchdogContainer.CommonContainer.InstallationPathResolver(),
				() => watchdogContainer.CommonContainer.CurrentTimeProvider(),
				() => watchdogContainer.ConfigurationContainer.SubsetTypeManager(),
				() => watchdogContainer.ConfigurationContainer.ConfigManager(),
				() => watchdogContainer.ConfigurationContainer.SubsetUpdatesEventSource(),
				"watchdog_service_advanced_protection_log_",
				() => watchdogContainer.KernelLogger(),
				() => watchdogContainer.LoggingFallbackManager(),
				() => watchdogContainer.CommonContainer.ResourceProvider(),
				".fstec");
			_advancedProtectionLogger = () => 
				new ShutdownableAdvancedProtectionLogger(
					advancedProtectionLogger.CsvLogger(),
					_watchdogContainer.ConfigurationContainer.ConfigManager()
					);

			// One shared event factory pairs the full machine name with the current time provider
			// for every facility below.
			var advancedProtectionEventFactory = RegisterSingleton(
				() => 
					new AdvancedProtectionEventFactory(
						new FullMachineNameProvider(),
						_watchdogContainer.CommonContainer.CurrentTimeProvider()
						)
				);

			// Built with the configuration update event source and is otherwise referenced only by
			// the final eager step.
			var auditStatusLogger = RegisterSingleton(
				() => 
					new AuditStatusLogger(
						_watchdogContainer.ConfigurationContainer.SubsetUpdatesEventSource(), 
						advancedProtectionLogger.CsvLogger(),
						advancedProtectionEventFactory(),
						_watchdogContainer.ConfigurationContainer.ConfigManager()
						)
				);

			// Tagged with the installer service name from resources and used by the start and stop
			// logger.
			LoggingFacility = RegisterSingleton(
				() =>
					new AdvancedProtectionLoggingFacility(
						_advancedProtectionLogger(),
						advancedProtectionEventFactory(),
						watchdogContainer.CommonContainer.ResourceProvider().GetString_Installer_ServiceName()
						)
				);

			var productStartStopLogger = RegisterSingleton(
				() => new ProductStartStopAdvancedProtectionLogger(LoggingFacility())
				);

			ScanningTaskStartStopLoggingFacility = RegisterSingleton(
				() => 
					new ScanningTaskStartStopLoggingFacility(
						_advancedProtectionLogger(),
						advancedProtectionEventFactory(),
						_watchdogContainer.CommonContainer.ResourceProvider().GetString_Installer_ServiceName()
						)
				);

			// The first delegate reads this same property, which holds a value only after the call
			// returns; AntivirusActionSettings is a persisted property.
			AntivirusTransportDetectLoggingFacility = watchdogContainer.RegisterSingletonWithPersistenceManager(
					() => AntivirusTransportDetectLoggingFacility,

					() =>
						new AntivirusTransportDetectLoggingFacility<IAntivirusTransportMessage, IAntivirusTransportMessageScanContext>(
							_advancedProtectionLogger(),
							advancedProtectionEventFactory(),
							watchdogContainer.CommonContainer.ResourceProvider()
						),

					(configurer, item) => // persisted properites
						configurer.AddPersistedProperty(() => item.AntivirusActionSettings, false));

			// Same registration pattern as the transport facility, but it also receives the
			// scanning task start and stop facility.
			AntivirusVsapiDetectLoggingFacility = watchdogContainer.RegisterSingletonWithPersistenceManager(
					() => AntivirusVsapiDetectLoggingFacility,

					() =>
						new AntivirusVsapiDetectLoggingFacility<IVsapiMessage, IVsapiMessageScanContext>(
							_advancedProtectionLogger(),
							advancedProtectionEventFactory(),
							watchdogContainer.CommonContainer.ResourceProvider(),
							ScanningTaskStartStopLoggingFacility()
						),

					(configurer, item) => // persisted properites
						configurer.AddPersistedProperty(() => item.AntivirusActionSettings, false));

			AntivirusProtectionStateChangeLoggingFacility = RegisterSingleton(() =>
				new AntivirusProtectionStateChangeLoggingFacility(
					_advancedProtectionLogger(),
					advancedProtectionEventFactory()
					));

			// Gets a predicate built once from the describer for the "Kernel" category, plus the
			// support information logger and the time provider.
			ReactiveEventsProductLogger = RegisterSingleton(() =>
				new ReactiveEventsProductLogger(
					SupportInformationLogger(),
					watchdogContainer.CommonContainer.CurrentTimeProvider(),
					ShouldLogVerboseDescriber().CreateIsVerboseLoggingEnabledForCategory("Kernel"),
					100
					));

			// Neither logger is referenced anywhere else in this class, so this eager step is what
			// creates them.
			eagerObjectsInitializer.Add(() =>
			{
				productStartStopLogger();
				auditStatusLogger();
			});
		}

		public Func<INotificationsSenderAddressProvider> NotificationsSenderAddressProvider { get; private set; }
		public CsvFileLoggerContainer<ScanningLoggerMessage> CsvFileLoggerContainer { get; private set; }
		public Func<IRenviliaEmailSender> RawEmailSender { get; set; }
		public Func<IAsyncEmailSender> AsyncEmailSender { get; private set; }
		public Func<IComponentIdAwareComponentLogger> ReportsLogger { get; private set; }
		public Func<IComponentIdAwareComponentLogger<ReportEvents>> ReportEventsLogger { get; private set; }
		public Func<IAspectApplier> LoggingAspectApplier { get; private set; }
		public Func<Func<object, IMethodInterceptor>> LoggingMethodInterceptor { get; private set; }
		public Func<ILogger> Logger { get; private set; }
		public Func<ShouldLogVerboseDescriber<ILoggerSettingsSubset2>> ShouldLogVerboseDescriber { get; private set; }
		public Func<IComponentIdAwareComponentLogger> ObjectStoreLogger { get; private set; }
		public Func<BackupLoggingExecuter> BackupLoggingExecuter { get; private set; }
		public Func<ISupportInformationLogger> SupportInformationLogger { get; private set; }
		/// <summary>
		/// Each get returns a new delegate that forwards to the parent's EventLog on every call.
		/// </summary>
		public Func<IEventLogLogger> EventLog
		{
			get { return () => _watchdogContainer.EventLog(); }
		}
		public Func<IReactiveEventsProductLogger> ReactiveEventsProductLogger { get; private set; }
		public Func<AdvancedProtectionLoggingFacility> LoggingFacility { get; private set; }
		public Func<AntivirusProtectionStateChangeLoggingFacility> AntivirusProtectionStateChangeLoggingFacility { get; private set; }
		public Func<ScanningTaskStartStopLoggingFacility> ScanningTaskStartStopLoggingFacility { get; private set; }
		public Func<IDetectLoggingFacility<IAntivirusTransportMessage, IAntivirusTransportMessageScanContext>> AntivirusTransportDetectLoggingFacility { get; private set; }
		public Func<IDetectLoggingFacility<IVsapiMessage, IVsapiMessageScanContext>> AntivirusVsapiDetectLoggingFacility { get; private set; }
		
		/// <summary>
		/// Casts the object returned by the non-generic overload, which applies the aspect for
		/// typeof(TInterface).
		/// </summary>
		public TInterface AddLoggingAspect<TInterface>(TInterface instance,
			IComponentIdAwareComponentLogger componentLogger)
		{
			return (TInterface) AddLoggingAspect(instance, typeof(TInterface), componentLogger);
		}
		
		/// <summary>
		/// Uses the describer that carries persisted configuration, so verbosity follows the
		/// configured logger settings.
		/// </summary>
		public object AddLoggingAspect(object instance, Type instanceType,
			IComponentIdAwareComponentLogger componentLogger)
		{
			return AddLoggingAspect(ShouldLogVerboseDescriber(), instance, instanceType, componentLogger);
		}
		
		/// <summary>
		/// Same as AddLoggingAspect except that verbosity is decided by the separate describer
		/// without persisted configuration.
		/// </summary>
		public TInterface AddAlwaysVerboseLoggingAspect<TInterface>(TInterface instance,
			IComponentIdAwareComponentLogger componentLogger)
		{
			return
				(TInterface)
					AddLoggingAspect(_alwaysVerboseShouldLogVerboseDescriber(), instance, typeof (TInterface), componentLogger);
		}

		/// <summary>
		/// Builds a new component logger for the given id on each call, then an interceptor factory
		/// bound to the configured describer.
		/// </summary>
		public Func<object, IMethodInterceptor> CreateLoggingInterceptor(string loggingComponentId)
		{
			return CreateLoggingInterceptor(CreateComponentLogger(loggingComponentId), ShouldLogVerboseDescriber());
		}

		public IVerboseLogger CreateVerboseLogger(string componentId)
		{
			return
				(LoggingInterceptorFactory.CreateVerboseLoggerForComponent(ShouldLogVerboseDescriber(),
					CreateComponentLogger(componentId)));
		}

		/// <summary>
		/// Delegates to the parent, so loggers created here and by the parent come from the same
		/// source.
		/// </summary>
		public IComponentIdAwareComponentLogger CreateComponentLogger(string loggingComponentId)
		{
			return _watchdogContainer.CreateComponentLogger(loggingComponentId);
		}

		public IComponentIdAwareComponentLogger<T> CreateComponentLogger<T>(string loggingComponentId)
			where T : struct
		{
			return _watchdogContainer.CreateComponentIdAwareComponentLogger<T>(loggingComponentId);
		}


		/// <summary>
		/// Builds a new aspect applier on every call rather than reusing the LoggingAspectApplier
		/// singleton, because the describer and the component logger differ per caller.
		/// </summary>
		private object AddLoggingAspect(IShouldLogVerboseDescriber verboseDescriber, object instance,
			Type interfaceType,
			IComponentIdAwareComponentLogger componentLogger)
		{
			var aspect = CreateLoggingAspectApplier(verboseDescriber, componentLogger);
			return aspect.Apply(instance, interfaceType);
		}

		private IAspectApplier CreateLoggingAspectApplier(
			IShouldLogVerboseDescriber verboseDescriber, IComponentIdAwareComponentLogger componentLogger)
		{
			var methodInterceptorFactory = CreateLoggingInterceptor(componentLogger,
				verboseDescriber);
			return new AspectApplier(methodInterceptorFactory);
		}

		/// <summary>
		/// The verbose logger is created once per returned factory and shared by all interceptors
		/// it produces, while each invocation builds a new LoggingInterceptor for the given service
		/// and reads the debug-mode flag at that moment.
		/// </summary>
		private Func<object, IMethodInterceptor> CreateLoggingInterceptor(
			IComponentIdAwareComponentLogger componentLogger, IShouldLogVerboseDescriber verboseDescriber)
		{
			var verboseLogger = LoggingInterceptorFactory.CreateVerboseLoggerForComponent(verboseDescriber, componentLogger);

			return
				service =>
					new LoggingInterceptor(service, verboseLogger, componentLogger, _watchdogContainer.StartupContainer.DebuggingSettings().IsDebugModeEnabled);
		}
	}
}
