/*
 * Builds the dependency graph for the management console by registering factories with the lite
 * container and exposing each resulting accessor as a Func property. Most factory lambdas read
 * other properties, such as GeneralLogger or SubsetTypeManager, that are assigned further down the
 * constructor, so no registered accessor may be invoked until the constructor has returned.
 * Logging goes from component loggers through the ErrorsInterceptor into a swappable logger, which
 * an eager action later points at the file and event-log sinks. Configuration flows from storage
 * factories through the subset instantiator into the ConfigurationManager behind LocalStorage.
 */
using System;
using Common.ActiveDirectory;
using Common.Configuration;
using Common.Configuration.Resolvers;
using Common.Configuration.SubsetsInformation;
using Common.Containers;
using Common.Logging;
using Common.Services;
using Enterprise.Common;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Aop;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Services;
using Enterprise.Common.Threading;
using Enterprise.Common.Threading.TimePollingExecutor;
using Enterprise.Common.Updater;
using Enterprise.Common.Utilities;
using Enterprise.Configuration;
using Enterprise.Configuration.Cryptography;
using Enterprise.Configuration.Editing;
using Enterprise.Configuration.Loader;
using Enterprise.Configuration.Logging;
using Enterprise.Configuration.Persistence.EventHandlers;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.Subsets.Miscellaneous;
using Enterprise.Configuration.Subsets.Ui.Mmc.Presentation;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Logging;
using Enterprise.Logging.Aop;
using Enterprise.Logging.TraceListeners;
using Enterprise.Ui.Mmc.Presentation.AttachedBehaviour;
using Ui.Mmc.Implementation;
using Ui.Mmc.Implementation.Configuration;
using Ui.Mmc.Implementation.Controls.Backup.Services;
using Ui.Mmc.Implementation.Logging;
using Ui.Mmc.Implementation.Nodes.Protection.Model;

namespace Renvilia.Containers.Mmc
{
	/// <summary>
	/// Registers the console's shared services and exposes them to other containers through
	/// accessor delegates; the few helper methods build subsets and component loggers from those
	/// registrations.
	/// </summary>
	public class CommonConsoleContainer : LiteContainerBase
	{
		public CommonConsoleContainer ( ILiteContainerContentManager container, Common.Containers.StartupEnvironmentContainer startupEnvironmentContainer, IEagerObjectsInitializer eagerObjectsInitializer )
			: base (container)
		{
			// Shared infrastructure such as the time provider, resource provider and logger event
			// registry comes from the startup container rather than being registered here.
			CommonContainer = startupEnvironmentContainer.CommonContainer;
			LoggerEventsContainer = startupEnvironmentContainer.LoggerEventsContainer;
			// The logger factory is a lambda, so GeneralLogger is read only when the reactive
			// container asks for it, after the property has been assigned below.
			ReactiveTestsDefaultContainer = new ReactiveTestsDefaultContainer(container, () => new AlwaysLoggingReactiveEventsProductLogger(new SupportInformationLoggerAdapter(GeneralLogger())));
			var installationPath = Enterprise.Common.Helpers.PathHelper.GetExecutingAssemblyDirectoryFullPath();

			// The reloader depends on DelayedJobExecuter and both LDAP resolvers, which are
			// assigned later; the eager action in the next line resolves it only when the
			// initializer runs its list.
			var ldapResolverPeriodicReloader = RegisterSingleton ( () => new LdapDcResolverPeriodicReloader ( DelayedJobExecuter(), LdapPathResolver(), ActiveDirectoryPathResolver() ) );
			eagerObjectsInitializer.Add (() => ldapResolverPeriodicReloader() );

			InstallationPathResolver = RegisterSingleton ( () => new PathResolver ( installationPath ) );
			// Starts out wrapping a NullDisposableLogger, so anything logged before the eager
			// action registered further down runs is passed to that logger rather than to the file
			// or event-log sinks.
			var loggerSwapper = RegisterSingleton(() => new SwappableLogger(new NullDisposableLogger()) );
			var reactiveTestsEventRiser = RegisterSingleton(() => ReactiveTestsDefaultContainer.ReactiveTestsApplicationFacadeProvider().ReactiveTestsApplicationFacade);
			// Every component logger from CreateComponentLogger writes into this interceptor,
			// which sits between the swappable logger and the reactive tests facade.
			Logger = RegisterSingleton ( () => new ErrorsInterceptor ( loggerSwapper(), reactiveTestsEventRiser() ) );

			var backgroundJobExceptionHandlingStrategy = RegisterSingleton(() => new BackgroundTaskJobExceptionHandlingStrategy ());
			SynchronizableJobExecuterFactory = RegisterSingleton ( () => new SynchronizableJobExecuterFactory (new CurrentProcessThreadsLogger (GeneralLogger())) );
			// Jobs run on an unordered executer with the background exception strategy, wrapped by
			// the synchronizable decorator so that callers can synchronize with them.
			CommonCommandExecuter = RegisterSingleton ( () => SynchronizableJobExecuterFactory().CreateSynchronizableJobExecuterDecorator (
				new UnorderedJobExecuterFactory().CreateJobExecuter ( backgroundJobExceptionHandlingStrategy (), GeneralLogger() ) ) );

			// Delayed jobs are checked on a one-second polling interval against the common time
			// provider and then handed to CommonCommandExecuter.
			DelayedJobExecuter = RegisterSingleton ( () => new TimePollingDelayedJobExecuter ( new Enterprise.Common.Scheduling.DelayedJobExecuter ( CommonCommandExecuter() ),
				TimeSpan.FromSeconds (1), CommonContainer.CurrentTimeProvider() ) );
			
			// The default port of 13100 applies unless the registration is overridden; the first
			// lambda refers to the field being assigned, so it only has a value when the accessor
			// is invoked after construction.
			_watchdogServicesTcpPort = RegisterOverridableSingleton ( () => _watchdogServicesTcpPort, () => 13100 );
			// The verbose logger's LoggerSubset property is persisted through the configuration
			// manager, so its settings load from and save to LocalStorage.
			VerboseLogger = this.RegisterSingletonWithPersistenceManager (() => new MmcVerboseLogger ( GeneralLogger() ),
				(configurer, item) => configurer.AddPersistedProperty ( () => item.LoggerSubset ) );
			// Settings are loaded from LocalStorage, which makes this accessor depend on the whole
			// local configuration chain being resolvable.
			var debuggingSettings = RegisterSingleton(() => LocalStorage().Load<IDebuggingSettings>());

			// The registered value is a per-service factory: each call builds a new
			// LoggingInterceptor for the given service and reads IsDebugModeEnabled from the
			// loaded settings at that moment.
			var loggingInterceptor = RegisterSingleton<Func<object, IMethodInterceptor>>(() => service => new LoggingInterceptor ( service, VerboseLogger(), GeneralLogger(), debuggingSettings().IsDebugModeEnabled ));
			var prohibitRemoteCallsExecutionInUiThreadAspect = RegisterSingleton(() => new Func<object, IMethodInterceptor> (ProhibitExecutionInSynchronizationContextAspect.CreateAspectForRemoteServicesCalls));
			// Remote service proxies come from the watchdog factory on the configured port,
			// adapted to be disposable, with the logging interceptor and the UI-thread prohibition
			// applied to every call.
			RemoteProviderFactory = RegisterSingleton ( () => new AspectedServiceProviderFactory ( new DisposableProviderFactoryAdapter ( new WatchdogProviderFactory ( _watchdogServicesTcpPort() ) ),
				new AspectApplier ( new[] { loggingInterceptor(), prohibitRemoteCallsExecutionInUiThreadAspect() } ) ) );

			var cryptographyProvider = RegisterSingleton(CreateCryptographyCodecProvider);
			SubsetStatusNotifier = RegisterSingleton ( () => new SubsetUpdatingNotifier() );
			SubsetTypeManager = RegisterSingleton ( () => new SubsetTypeManager() );
			
			XmlSubsetSerializerProvider = RegisterSingleton ( () => new XmlSubsetSerializerProvider (SubsetTypeManager(), CommonContainer.XmlSerializerProvider()) );
			// The same SubsetTypeManager instance fills both constructor parameters.
			EditableObjectProvider = RegisterSingleton ( () => new SubsetEditableObjectProvider ( SubsetTypeManager(), SubsetTypeManager() ) );
			ObjectModifier = RegisterSingleton ( () => new ObjectModifier ( SubsetTypeManager() ) );

			// Component name "Console" tags every event written through this logger; the eager
			// action forces it to be created when the initializer runs.
			GeneralLogger = RegisterSingleton ( () => CreateComponentLogger<ConsoleLogEvents> ("Console") );
			eagerObjectsInitializer.Add(() => GeneralLogger());

			PersistenceEvents = RegisterSingleton ( () => new PersistenceEvents() );
			// Not registered as a singleton: MmcLogger receives this delegate and calls it
			// whenever it needs a new file logger, which writes under the installation "logs"
			// folder with the "esconsole" name and a product-version header.
			Func <IDisposableLogger> loggerPrototype = () => FileLoggerFactory.CreateFileLogger (InstallationPathResolver().Resolve("logs"),"esconsole",
				CommonContainer.CurrentTimeProvider(),
				new ProductNameAndVersionLogHeader ( CommonContainer.ProductVersion().ToString(), CommonContainer.ResourceProvider() ),
				startupEnvironmentContainer.StartupEnvironmentLogger());

			// The persisted Subset property lets the file logger's settings be loaded from and
			// saved to LocalStorage.
			var consoleVerboseLogger = RegisterSingletonWithPersistenceManager ( () => new MmcLogger ( loggerPrototype, startupEnvironmentContainer.StartupEnvironmentLogger() ),
				(configurer, item) => configurer.AddPersistedProperty ( () => item.Subset ) );
			
			// Events reach the Windows event log only when they pass the registry's "eventLog"
			// filter.
			var eventLogTraceListener = RegisterSingleton ( () => EventLogWriter.CreateEventLogTraceListener ( "RENVILIA",
				"Daldario Security for Exchange Servers", LoggerEventsContainer.LoggerCategoryCodesLookuper(), LoggerEventsContainer.LoggerEventRegistry().GetEventFilter ( "eventLog" ) ) );
			// Replaces the null logger with an aggregate, so each message goes to both the file
			// logger and the event-log listener once the eager initializer runs this action.
			eagerObjectsInitializer.Add (() => loggerSwapper().SetFullblownImplementation ( new AggregateLogger ( consoleVerboseLogger(), new Logger ( eventLogTraceListener(), true ) ) ) );

			var configurationLogger = RegisterSingleton (() => new ConfigurationLogger ( CreateComponentLogger<ConfigurationEventType> ("Configuration"), CommonContainer.ResourceProvider() ) );

			var serializableConfigurationStorageFactoryParameters = RegisterSingleton ( () => new SerializableConfigurationStorageFactoryParameters
				( XmlSubsetSerializerProvider(), cryptographyProvider(), configurationLogger() ) );

			// Uses a storage factory stub, so subsets created here carry hardcoded defaults
			// without touching any persisted storage; CreateHardcodedSubset relies on it.
			_hardcodedDefaultSubsetsProvider = RegisterSingleton ( () => new SubsetInstantiator ( new SubsetStorageFactoryStub(), SubsetTypeManager() ) );

			// Configuration files live in the "Configuration" folder under the installation path.
			var fileStorageFactory = RegisterSingleton ( () => new TraitBasedFileStorageFactory ( InstallationPathResolver().Resolve ("Configuration"),
				serializableConfigurationStorageFactoryParameters(), SubsetDescriptionProvider() ) );
			// Per-user files are located from the installer's manufacturer and install-directory
			// strings in the resource provider.
			var userSpecificFileStorage = RegisterSingleton ( () => new TraitBasedUserSpecificFileStorageFactory ( CommonContainer.ResourceProvider().GetString_Installer_Manufacturer(),
				CommonContainer.ResourceProvider().GetString_Installer_InstallDirName(), serializableConfigurationStorageFactoryParameters(), SubsetDescriptionProvider() ) );

			var registryStorageFactory = RegisterSingleton (() => new TraitBasedRegistryStorageFactory ( SubsetTypeManager(), SubsetDescriptionProvider(), GeneralLogger() ) );

			var columnDefinitionsSubsetFactory = RegisterSingleton ( () => new ColumnDefinitionsSubsetFactory ( SubsetTypeManager() ) );

			// The resolver chooses among file, per-user file and registry storage for each subset
			// using the description provider; its own diagnostics go to an empty logger, while the
			// adapter in the next line logs through GeneralLogger.
			var subsetStorageFactoryResolver = RegisterSingleton ( () => new LocalConsoleSubsetStorageFactoryResolver ( SubsetDescriptionProvider(), new EmptyComponentLogger(), fileStorageFactory(), userSpecificFileStorage(), registryStorageFactory() ) );
			var subsetStorageFactoryResolverAdapter = RegisterSingleton ( () => new SubsetStorageFactoryResolverAdapter ( subsetStorageFactoryResolver(), GeneralLogger() ) );

			// The default values for the backup, antispam whitelist and antispam blacklist view
			// aspects are built once, when this singleton is first created.
			LocalStorageSubsetInstantiator = RegisterSingleton (() => new SubsetInstantiator ( subsetStorageFactoryResolverAdapter(), SubsetTypeManager() )
			{
				DefaultSubsetsProvider = new DefaultSubsetsProvider (SubsetTypeManager(),
				new BackupViewAspectSubsetDefaultValuesProvider ( SubsetTypeManager(), columnDefinitionsSubsetFactory() ).Build(),
				new AntispamWhitelistViewAspectSubsetDefaultValuesProvider ( SubsetTypeManager(), columnDefinitionsSubsetFactory() ).Build(),
				new AntispamBlacklistViewAspectSubsetDefaultValuesProvider ( SubsetTypeManager(), columnDefinitionsSubsetFactory() ).Build() )
			} );			

			// LocalStorage shares the storage resolver adapter with
			// LocalStorageSubsetInstantiator, so reads and instantiation resolve subsets the same
			// way.
			LocalStorage = RegisterSingleton ( () => CreateMmcConfigurationManagerWrapper ( subsetStorageFactoryResolverAdapter(), cryptographyProvider() ) );
			DirectoryEntryFactory = RegisterSingleton ( () => new DirectoryEntryFactory ( GeneralLogger(), LdapPathResolver(), true ) );
			// Created directly rather than registered, with a stub server profile status provider
			// and a delayed reference to the subset status notifier.
			UniversalConfigurationContainer = new Renvilia.Containers.Mmc.ScopeNodes.Profiles.UniversalConfigurationContainer ( container, this, new ScopeNodes.Profiles.ServerProfileStatusProviderStub(), () => SubsetStatusNotifier() );
			ActiveDirectoryPathResolver = RegisterSingleton ( () => new ActiveDirectoryPartitionResolver ( DirectoryEntryFactory(), GeneralLogger() ) );

			// The domain controller comes from the startup environment's Active Directory subset
			// and is read when this accessor is first invoked.
			var ldapDcResolverAggregatorWithAvailabilitySelection = RegisterSingleton ( () => LdapPathResolverHelpers.CreateLdapPathResolver ( startupEnvironmentContainer.ActiveDirectoryDomainControllerSubset().DomainController, ConfigurationComponentLogger(), CommonContainer.CurrentTimeProvider(), true ) );
			// Combines a resolver fixed to the name from AdamHelper with the
			// availability-selecting aggregator; IsStubInstallation is passed in as the value at
			// creation time.
			LdapPathResolver = RegisterSingleton ( () => new LdapDcResolverWithAdamSupport ( new LdapDcResolverWithConfiguredDc ( AdamHelper.GetDcName() ),
				ldapDcResolverAggregatorWithAvailabilitySelection(), ConfigurationComponentLogger(), CommonContainer.ResourceProvider(), IsStubInstallation() ) );

			LiteContainerFactory = RegisterSingleton ( () => new StrictXmlOverridableLiteContainerFactory ( GeneralLogger() ) );
			SubsetDescriptionProvider = RegisterSingleton ( () => new SubsetDescriptionProvider () );

			RemoteConfigurationManagerFactory = RegisterSingleton ( () => new UiRemoteConfigurationManagerFactory ( RemoteProviderFactory(), XmlSubsetSerializerProvider(),
				SubsetTypeManager(), LocalStorageSubsetInstantiator(), CommonContainer.ResourceProvider() ) );
			LoggingAspectApplier = RegisterSingleton ( () => new AspectApplier ( loggingInterceptor() ) );
			// Untyped wrapper that sends configuration events through GeneralLogger at Notice
			// severity.
			ConfigurationComponentLogger = RegisterSingleton ( () => new ComponentLoggerUntypedWrapper<ConfigurationEventType> (GeneralLogger (), EventSeverity.Notice) );

			// Defaults to false unless overridden; like the port above, the first lambda refers to
			// the property being assigned, so it only resolves after construction.
			IsStubInstallation = container.RegisterOverridableSingleton ( () => IsStubInstallation, () => false );

			// Both calculators take the common time provider, so base age is measured against the
			// same clock the rest of the container uses.
			AntivirusBasesStateCalculator = RegisterSingleton ( () => BasesAgeStatusCalculator.CreateAntivirusBasesAgeCalculator( CommonContainer.CurrentTimeProvider()) );
			AntispamBasesStateCalculator = container.RegisterSingleton ( () => BasesAgeStatusCalculator.CreateAntispamBasesAgeCalculator ( CommonContainer.CurrentTimeProvider() ) );

			// Shares the "Configuration" component name with the configuration logger, so Active
			// Directory events appear under that component.
			ActiveDirectoryLogger = RegisterSingleton ( () => CreateComponentLogger<ActiveDirectoryLoggerEventType> ( "Configuration" ) );
		}

		public Func<IComponentLogger<ActiveDirectoryLoggerEventType>> ActiveDirectoryLogger { get; }
		public Renvilia.Containers.Mmc.ScopeNodes.Profiles.UniversalConfigurationContainer UniversalConfigurationContainer { get; }
		public Func<SynchronizableJobExecuterFactory> SynchronizableJobExecuterFactory { get; }
		public Func<IJobExecuter> CommonCommandExecuter { get; }
		public Func<TimePollingDelayedJobExecuter> DelayedJobExecuter { get; }
		public Func<DirectoryEntryFactory> DirectoryEntryFactory { get; }
		public Func<ActiveDirectoryPartitionResolver> ActiveDirectoryPathResolver { get; }
		public Func<StrictXmlOverridableLiteContainerFactory> LiteContainerFactory { get; private set; }
		public Func<SubsetDescriptionProvider> SubsetDescriptionProvider { get; }
		public Func<ErrorsInterceptor> Logger { get; }
		public Func<IComponentLogger<ConsoleLogEvents>> GeneralLogger { get; }
		public Func<ObjectModifier> ObjectModifier { get; private set; }
		public Func<SubsetTypeManager> SubsetTypeManager { get; }
		public Func<SubsetEditableObjectProvider> EditableObjectProvider { get; private set; }
		public Func<PersistenceEvents> PersistenceEvents { get; private set; }
		public Func<IConfigurationManager> LocalStorage { get; }
		public Func<SubsetUpdatingNotifier> SubsetStatusNotifier { get; }
		public Func<IProviderFactory> RemoteProviderFactory { get; }
		public Func<SubsetInstantiator> LocalStorageSubsetInstantiator { get; }
		public Func<PathResolver> InstallationPathResolver { get; }
		public ReactiveTestsDefaultContainer ReactiveTestsDefaultContainer { get; }
		public CommonContainer CommonContainer { get; }
		public ILoggerEventsContainer LoggerEventsContainer { get; }
		public Func<IRemoteConfigurationManagerFactory> RemoteConfigurationManagerFactory { get; private set; }
		public Func<IAspectApplier> LoggingAspectApplier { get; private set; }
		public Func<MmcVerboseLogger> VerboseLogger { get; }
		public Func<IComponentIdAwareComponentLogger<ConfigurationEventType>> ConfigurationComponentLogger { get; }
		public Func<bool> IsStubInstallation { get; }
		public Func<IBasesAgeStatusCalculator> AntivirusBasesStateCalculator { get; private set; }
		public Func<IBasesAgeStatusCalculator> AntispamBasesStateCalculator { get; private set; }
		public Func<XmlSubsetSerializerProvider> XmlSubsetSerializerProvider { get; }
		public Func<LdapDcResolverWithAdamSupport> LdapPathResolver { get; }

		/// <summary>
		/// Convenience overload that applies no setup, by passing a do-nothing action.
		/// </summary>
		public T CreateHardcodedSubset<T> () where T : class
		{
			return CreateHardcodedSubset<T> (Actions.DoNothing);
		}

		/// <summary>
		/// Creates the default subset for T from the stub-backed instantiator, lets the caller
		/// adjust it, and returns it; the cast throws InvalidCastException if the provider returns
		/// an object that is not a T.
		/// </summary>
		public T CreateHardcodedSubset<T> ( Action<T> setupInstance ) where T : class
		{
			var result = (T)_hardcodedDefaultSubsetsProvider().CreateDefaultSubset (typeof (T));
			setupInstance (result);
			return result;
		}

		/// <summary>
		/// T is the event enum for the component; events go through the shared Logger with the
		/// registry supplying event metadata and componentName tagging them.
		/// </summary>
		protected IComponentLogger<T> CreateComponentLogger<T> (string componentName)
			where T : struct
		{
			return new ComponentLogger<T> (Logger(), LoggerEventsContainer.LoggerEventRegistry(), componentName);
		}

		private readonly Func<IDefaultSubsetProvider> _hardcodedDefaultSubsetsProvider;
		private readonly Func<int> _watchdogServicesTcpPort;

		/// <summary>
		/// Binds the shared type manager, LocalStorage and status notifier as delayed accessors, so
		/// the persistence manager is wired only when the created object is first requested.
		/// </summary>
		private Func<TClass> RegisterSingletonWithPersistenceManager<TClass> ( Func<TClass> createObject, Action<IInitializedPersistenceManagerConfigurator, TClass> configurePersistenceManager )
		{
			return ContainerUtilities.RegisterSingletonWithPersistenceManager<TClass, TClass> (Container, () => SubsetTypeManager(), () => SubsetTypeManager(), () => LocalStorage(), () => SubsetStatusNotifier(), createObject, configurePersistenceManager);
		}

		/// <summary>
		/// Builds a provider from a transparent codec and a NotSupportedCodec; the static method is
		/// passed to RegisterSingleton as the factory.
		/// </summary>
		private static CryptographyCodecProvider CreateCryptographyCodecProvider ()
		{
			return new CryptographyCodecProvider ( new TransparentCodec(), new NotSupportedCodec() );
		}

		/// <summary>
		/// The inner ConfigurationManager uses the given storage factory and codecs, and the outer
		/// wrapper is given the resource provider for the errors it reports.
		/// </summary>
		private IConfigurationManager CreateMmcConfigurationManagerWrapper ( ISubsetStorageFactory uiSubsetStorageFactory, ICryptographyCodecProvider cryptographyProvider )
		{
			return new ProvidingNiceErrorsConfigurationManagerWrapper ( new ConfigurationManager ( GeneralLogger(), cryptographyProvider, LocalStorageSubsetInstantiator(),
				XmlSubsetSerializerProvider(), uiSubsetStorageFactory, SubsetStatusNotifier(), SubsetTypeManager() ), CommonContainer.ResourceProvider() );
		}
	}
}
