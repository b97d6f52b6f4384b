/*
 * Builds the Watchdog configuration subsystem by registering lazy singleton factories with the
 * lite container and exposing most of them as delegate properties. Subset reads and writes go
 * through a chain of wrappers: the storage container's configuration manager, a 30-second caching
 * manager, a server-in-profile save protector and an obsolete-subset check. Settings transports,
 * role checks, Active Directory and LDAP resolvers, DAG watching and subset update event sources
 * are wired around that chain. Most factory lambdas read fields and properties only when they run,
 * and several storage containers are created at the end of the constructor. Nothing that touches
 * them may be invoked before then. Background watchers, refreshers and the configuration upgrade
 * are handed to the eager objects initializer.
 */
using System;
using System.Linq;
using Common.Configuration;
using Common.Configuration.BigListStorage;
using Common.Configuration.ConfigurationVersioning;
using Common.Configuration.Diagnostics;
using Common.Configuration.DefaultValues;
using Configuration.SecurityForExchange.ExchangeWebServices;
using Common.Configuration.SubsetsInformation;
using Common.Configuration.SubsetsInformation.Traits;
using Common.Dag;
using Common.Helpers;
using Common.UserScanExclusion;
using Common.ActiveDirectoryConfigurationStorage;
using BusinessRules.Antivirus.EwsBackgroundScanning;
using ClusterAwareness.Interfaces;
using Common;
using Configuration.SecurityForExchange.ExchangeServer;
using Configuration.SecurityForExchange.Storage;
using Enterprise.Common.Logging;
using Enterprise.Configuration;
using Enterprise.Configuration.ClientHolder.Interfaces;
using Enterprise.Configuration.Cryptography;
using Enterprise.Configuration.Logging;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.Subsets.DeploymentInformation;
using Enterprise.Configuration.Subsets.Logging;
using Enterprise.Configuration.Subsets.Miscellaneous;
using Enterprise.Configuration.SubsetTraits;
using Enterprise.Configuration.Transport;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Logging;
using Enterprise.Logging.Aop;
using Watchdog.Implementation.Configuration;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.LiteContainer;
using Renvilia.Containers.Licensing;
using Common.ActiveDirectoryProviders;
using Common.ActiveDirectory;
using Common.ActiveDirectory.ChangeTracking;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Localizing;
using WindowsDomainUserMemberOfUserRoleChecker = Common.ActiveDirectoryConfigurationStorage.DomainUserMemberOfUserRoleChecker;

namespace Renvilia.Containers.Watchdog
{
	/// <summary>
	/// Регистрирует операции по работе с конфигурационной подсистемой Этот класс является фасадом для
	/// некоторых операций и высчитывает зависимости объектов этой подсистемы Watchdog между собой
	/// </summary>
	public sealed class WatchdogConfigurationContainer : LiteContainerBase
	{
		/// <summary>
		/// Cast to EventLogId in CreateSubsetChangesLogger, so every subset-change record that
		/// SubsetChangedLogger writes to the event log carries id 30000 with Information severity
		/// and the "Configuration" source.
		/// </summary>
		private const int ConfigurationChangedEventId = 30000;

		/// <summary>
		/// Has no configuration manager of its own: it resolves the caching manager and returns
		/// that manager's NonCachingConfigManager, so loads through it are not served from the
		/// 30-second subset cache.
		/// </summary>
		public Func<IConfigurationManager> NonCachingConfigManager { get; private set; }

		/// <summary>
		/// Outermost link of the chain: CheckingObsoleteConfigurationManager over
		/// ServerInProfileSaveProtectorConfigurationManagerWrapper over the caching manager over
		/// the manager built by the general storage container.
		/// </summary>
		public Func<IConfigurationManager> ConfigManager { get; private set; }

		public Func<IComponentIdAwareComponentLogger<ConfigurationEventType>> ConfigurationComponentLogger { get; private set; }

		public Func<SubsetTypeManager> SubsetTypeManager { get; private set; }

		public Func<IDagClusterWatcher> DagClusterWatcher { get; private set; }

		/// <summary>
		/// Adapter over the size-limited, logged transport with no permission check;
		/// SettingsWcfTransport wraps the same transport instance but adds
		/// SettingsTransportSecurityWrapper.
		/// </summary>
		public Func<ISettingsService> InternalSettingsTransport { get; private set; }

		public Func<ISettingsService> SettingsWcfTransport { get; private set; }

		/// <summary>
		/// Its SettingsTransport sits directly on the caching manager, so the save protector and
		/// obsolete check that ConfigManager adds are not in its path.
		/// </summary>
		public Func<IServerInProfileWritableSettingsService> InternalServerInProfileWritableSettingsTransport { get; private set; }

		public Func<IDomainUserMemberOfUserRoleChecker> DomainUserMemberOfUserRoleChecker { get; private set; }

		/// <summary>
		/// Merges the local and remote SubsetUpdatingNotifier instances into one source;
		/// SubsetUpdatesEventSource below resolves to this same object.
		/// </summary>
		public Func<ISubsetUpdatesEventSource> AggregatedSubsetUpdatesEventSource { get; private set; }

		public Func<ISubsetUpdatesEventSource> SubsetUpdatesEventSource { get; private set; }

		public Func<IPersistenceManager> PersistenceManager { get; private set; }

		public Func<CredentialStorage> CredentialStorage { get; private set; }
		public Func<DataAccessLogicComponentFactory> DataAccessLogicComponentFactory { get; private set; }
		public Func<Common.Emailing.IRenviliaEmailSender> EmailSender { get; private set; }
		public Func<ReportTypeAndFilteringController> ReportTypeAndFilteringController { get; private set; }
		public Func<EmailAddressValidator> EmailAddressValidator { get; private set; }
		public Func<ExchangeWebServicesMailSender.IExtensionOrReinstallProductFactService> ExtensionOrReinstallProductFactService { get; private set; }
		public Func<ExchangeWebServicesMailSender.IProfileSettingsForAntivirusService> ProfileSettingsForAntivirusServiceTransport { get; private set; }
		public Func<global::Configuration.SecurityForExchange.Antispam.BusinessRules.IProfileSettingsForAntiPhishingService> ProfileSettingsForAntiPhishingServiceTransport { get; private set; }
		public Func<ExchangeWebServicesMailSender.ISettingsForKscTransferService<LicensingSubsetForKsc, Enterprise.Statistics.Core.ISettingsSubset>> LicensingSubsetForKscProvider { get; private set; }
		public Func<ExchangeWebServicesMailSender.ISettingsForKscTransferService<Antivirus.AntivirusAntispamSubsetForKsc, Enterprise.Statistics.Core.ISettingsSubset>> AntivirusAntispamSubsetForKscProvider { get; private set; }
		public Func<ExchangeWebServicesMailSender.ISettingsForKscTransferService<AntiPhishing.AntiPhishingSubsetForKsc, Enterprise.Statistics.Core.ISettingsSubset>> AntiPhishingSubsetForKscProvider { get; private set; }

		public Func<ResetterSubsetToDefaultValues> ResetterSubsetToDefaultValues { get; private set; }

		public Func<IActiveDirectoryPartitionResolver> ActiveDirectoryPathResolver { get; private set; }

		public Func<IActiveDirectoryConfigurationPartitionResolver> ActiveDirectoryConfigurationPartitionPathResolver { get; private set; }

		public Func<IServerInformationSubset> ServerInformation { get; private set; }

		public Func<IDirectoryEntryFactory> DirectoryEntryFactory { get; private set; }

		public Func<ISubsetDescriptionProvider> SubsetDescriptionProvider { get; private set; }

		public Func<IXmlSubsetSerializerProvider> XmlSubsetSerializerProvider { get; private set; }

		public Func<IExchangeServerEnvironment> ExchangeServerEnvironment { get; private set; }

		public Func<TransportSubsetUpdatingNotifier> TransportSubsetUpdatingNotifier { get; private set; }

		/// <summary>
		/// Plain forwarding delegate, not a registration: each call asks the general storage
		/// container's instantiator, so it fails if invoked before that container is created.
		/// </summary>
		public Func<ISubsetLoader> ServerSideSubsetInstantiator { get; private set; }

		/// <summary>
		/// Defaults to false. The LDAP resolver receives it, and when true the change tracker and
		/// the Active Directory subsets cache are built as stubs.
		/// </summary>
		public Func<bool> IsStubInstallation { get; private set; }

		public Func<ActiveDirectoryMemberEmailsProvider> ActiveDirectoryMemberEmailsProvider { get; private set; }

		public Func<ActiveDirectoryGroupMembersDataProvider> ActiveDirectoryGroupMembersDataProvider { get; private set; }

		/// <summary>
		/// Resolves to the caching configuration manager itself, so update events raised here enter
		/// the same cache that ConfigManager reads through.
		/// </summary>
		public Func<ISubsetUpdatedEventRaiser> SubsetUpdatedEventRaiser { get; private set; }

		public Func<LdapDcResolverWithAdamSupport> LdapPathResolver { get; private set; }

		public Func<LdapDcResolverPeriodicReloader> LdapDcResolverPeriodicReloader { get; private set; }

		public Func<ServerProfileStatusProvider> ProfileStatusProvider { get; private set; }

		public Func<ITransportBigListSubsetModifier> TransportBigListSubsetModifier { get; private set; }

		public Func<ExchangeServerIdentityProvider> ExchangeServerIdentityProvider { get; private set; }

		public Func<SubsetChangesAuditLogger> SubsetChangesLogger { get; private set; }

		public Func<ExchangeRolesProvider> ExchangeRolesProvider { get; private set; }

		/// <summary>
		/// Second link of the manager chain; several registrations use it directly to work below
		/// the save-protector and obsolete-check wrappers.
		/// </summary>
		private readonly Func<CachingConfigurationManager> _cachingConfigurationManager;

		private readonly Func<RenviliaActiveDirectoryGroupMembersProvider> _activeDirectoryGroupMembersProvider;

		/// <summary>
		/// Default one day; read only as the invalidation interval in
		/// CreateGroupExpandedUserScanExclusionsProviderArguments.
		/// </summary>
		private readonly Func<TimeSpan> _adObjectsCacheInvalidationInterval;
		private readonly Func<string> _configurationFolder;
		private readonly Func<CryptographyCodecProvider> _cryptographyCodecProvider;
		private readonly Func<TimeSpan> _dagClusterStatusRecheckDelay;
		private readonly Func<int> _databaseCheckerConnectionTimeout;
		private readonly Func<ExchangeStoragesSubsetUpdateNotifier> _exchangeStoragesSubsetUpdateNotifier;
		private readonly Func<IExplicitStorageFactoryProvider> _explicitStorageFactoryProvider;
		/// <summary>
		/// Assigned only near the end of the constructor; every factory that reads it (caching
		/// manager, upgrader parameters, instantiator, pulling synchronizer, big list modifier)
		/// must not run earlier.
		/// </summary>
		private readonly WatchdogConfigurationStorageContainer _generalConfigManagerContainer;
		private readonly Func<SubsetUpdatingNotifier> _localSubsetUpdatingNotifier;
		/// <summary>
		/// Default 6 * 1024 * 1024 = 6,291,456, handed to
		/// SubsetSizeRestrictingSettingsTransportWrapper as the largest subset the shared settings
		/// transport accepts.
		/// </summary>
		private readonly Func<uint> _maximumSavableSubsetSize;
		/// <summary>
		/// One storage container per entry of Constants.PreviousProductVersions, in that order;
		/// their storage factory adapters feed PreviousVersionSubsetStotageFactory during
		/// configuration upgrade.
		/// </summary>
		private readonly WatchdogConfigurationStorageContainer[] _previousProductVersionConfigManagerContainers;
		private readonly Func<ProfileCentralizationSubsetProvider> _profileCentralizationSubsetProvider;
		/// <summary>
		/// Built from the same arguments as the general container, but with
		/// AlwaysOutOfProfileStatusProvider, so the manager it creates treats this server as
		/// outside any profile.
		/// </summary>
		private readonly WatchdogConfigurationStorageContainer _profilelessConfigManagerContainer;
		private readonly Func<IConfigurationManager> _profilelessConfigurationManager;
		private readonly Func<ProfileSettingsPullingSynchronizer> _profileSettingsPullingSynchronizer;
		private readonly Func<ServerProductInstallationSubsetRefresher> _serverProductInstallationSubsetRefresher;
		private readonly Func<TimeSpan> _serverProductInstallationSubsetRefreshingPeriod;
		private readonly Func<TimeSpan> _subsetsCacheInvalidationInterval;
		private readonly Func<TimeSpan> _subsetsVersionRecheckDelay;
		private readonly Func<TimeSpan> _activeDirectoryChangesTrackingInterval;
		private readonly Func<TimeSpan> _activeDirectoryFullResynchronizationPeriod;
		private readonly Func<TimeSpan> _skipSqlDatabaseCheckAfterFailPeriod;

		private readonly Func<IActiveDirectorySubsetsCache> _activeDirectorySubsetsCache;
		private readonly WatchdogContainer _watchdogContainer;

		/// <summary>
		/// Registration order matters little because lambdas capture this and read fields when
		/// invoked, not when registered. The constructor itself invokes no factory.
		/// </summary>
		public WatchdogConfigurationContainer(
			ILiteContainerContentManager container,
			IEagerObjectsInitializer eagerObjectsInitializer,
			WatchdogContainer watchdogContainer)
			: base(container)
		{
			_watchdogContainer = watchdogContainer;

			// Default 30 seconds; passed as the subset cache invalidation interval of the caching
			// manager.
			_subsetsCacheInvalidationInterval = RegisterOverridableSingleton(() => _subsetsCacheInvalidationInterval, () => TimeSpan.FromSeconds(30));
			// The caching manager gets a factory, not a manager: it supplies its own update raiser
			// and the general storage container builds the inner manager with it. It also receives
			// the local notifier, so its updates reach AggregatedSubsetUpdatesEventSource.
			_cachingConfigurationManager = RegisterOverridableSingleton<CachingConfigurationManager>(() => _cachingConfigurationManager, () => new CachingConfigurationManager(
																					updatedEventRaiser =>
																						_generalConfigManagerContainer.CreateConfigurationManager(updatedEventRaiser),
																					watchdogContainer.CommonContainer.CurrentTimeProvider.Invoke(),
																					_subsetsCacheInvalidationInterval.Invoke(),
																					_localSubsetUpdatingNotifier.Invoke()));

			// Kept local, so the save protector is reachable only through ConfigManager; it
			// consults subset descriptions, the type manager and the profile status provider.
			var protectedFromSaveProfileConfigurationManager =
				RegisterSingleton(() => new ServerInProfileSaveProtectorConfigurationManagerWrapper(
					_cachingConfigurationManager.Invoke(),
					SubsetDescriptionProvider.Invoke(),
					SubsetTypeManager.Invoke(),
					ProfileStatusProvider.Invoke(),
					ConfigurationComponentLogger.Invoke()));

			_maximumSavableSubsetSize = RegisterOverridableSingleton(() => _maximumSavableSubsetSize, () => (uint)(6 * 1024 * 1024));
			ConfigManager = RegisterSingleton<IConfigurationManager>(() =>
				new CheckingObsoleteConfigurationManager(protectedFromSaveProfileConfigurationManager.Invoke()));

			// Shared component logger tagged "Configuration"; most objects in this container log
			// through it.
			ConfigurationComponentLogger = RegisterSingleton(() =>
				new ComponentLogger<ConfigurationEventType>(
					watchdogContainer.WatchdogLoggingContainer.Logger.Invoke(),
					watchdogContainer.EventRegistry.Invoke(),
					"Configuration"));

			// Logger for the subsets version watcher, built from a reactive-tests logger and the
			// codec provider. It is the only consumer of _cryptographyCodecProvider here.
			var configurationChangesLogger = RegisterSingleton(() => new SubsetsVersionWatcherLogger(
																		watchdogContainer.ReactiveTestsDefaultContainer
																			.CreateReactiveTestsComponentLogger<ConfigurationEventType>(
																				"watchdog"),
																		_cryptographyCodecProvider.Invoke()));

			// Reads group members through DirectoryEntryFactory;
			// _activeDirectoryGroupMembersProvider wraps this same instance.
			ActiveDirectoryGroupMembersDataProvider = RegisterSingleton(() =>
				new ActiveDirectoryGroupMembersDataProvider(
					watchdogContainer.CreateComponentLogger<ActiveDirectoryLoggerEventType>(
						"Configuration"),
						DirectoryEntryFactory.Invoke()));

			_activeDirectoryGroupMembersProvider = RegisterSingleton(() => new RenviliaActiveDirectoryGroupMembersProvider(
																					ActiveDirectoryGroupMembersDataProvider.Invoke()));

			ActiveDirectoryMemberEmailsProvider = RegisterSingleton(() => new ActiveDirectoryMemberEmailsProvider(ConfigurationComponentLogger.Invoke(),
				DirectoryEntryFactory.Invoke()));

			// Building the parameters loads IDebuggingSettings through ConfigManager, so the full
			// manager chain and every storage container must exist. Previous-version containers
			// are mapped to their storage factory adapters in array order.
			var configurationUpgraderParameters = RegisterSingleton(() => new ConfigurationUpgraderParameters(
				watchdogContainer.CommonContainer.ProductVersion.Invoke(),
				_cachingConfigurationManager.Invoke(),
				ConfigurationComponentLogger.Invoke(),
				CreateSubsetUpdaters(watchdogContainer.CommonContainer.ResourceProvider.Invoke()),
				SubsetDescriptionProvider.Invoke(),
				_generalConfigManagerContainer.SubsetStorageFactoryResolverAdapter.Invoke(),
				new PreviousVersionSubsetStotageFactory(
					SubsetDescriptionProvider.Invoke(),
					_previousProductVersionConfigManagerContainers.Select(storageContainer => storageContainer.SubsetStorageFactoryResolverAdapter.Invoke()).ToArray()),
				ConfigManager.Invoke().Load<IDebuggingSettings>().UseLastInstallationData
				));
			// Uses the full ConfigManager and the server FQDN; its Initialize call is queued on
			// the eager initializer below.
			var releaseAsIsKeysInitializer = RegisterSingleton(() => new ReleaseAsIsKeysInitializer(ConfigManager.Invoke(), SubsetTypeManager.Invoke(), watchdogContainer.KernelLogger.Invoke(),
				watchdogContainer.ServerFqdn.Invoke()));

			var configurationUpgrader = RegisterSingleton(() =>
			{
				// Resolved for its side effect only, and the result is discarded, so that reloader
				// exists before the upgrader is constructed.
				watchdogContainer.KsnSettingsAwareOutprocReloader.Invoke();
				return new WatchdogConfigurationUpgrader(configurationUpgraderParameters.Invoke());
			});

			// Both actions do work beyond creation: one calls Initialize, the other
			// UpgradeConfiguration, when the eager initializer runs them.
			eagerObjectsInitializer.Add(() => releaseAsIsKeysInitializer.Invoke().Initialize());
			eagerObjectsInitializer.Add(() => configurationUpgrader.Invoke().UpgradeConfiguration());
			_adObjectsCacheInvalidationInterval = RegisterOverridableSingleton(() => _adObjectsCacheInvalidationInterval, () => TimeSpan.FromDays(1));

			var transparentCryptographyCodec = RegisterSingleton(() => new TransparentCodec());
			var userSpecificCryptographyCodec = RegisterSingleton(() => new UserSpecificCryptographyCodec());
			// Pairs a transparent codec with a user-specific one; each codec is its own singleton.
			_cryptographyCodecProvider = RegisterSingleton(() => new CryptographyCodecProvider(
				transparentCryptographyCodec.Invoke(),
				userSpecificCryptographyCodec.Invoke()));

			SubsetTypeManager = RegisterSingleton(() => new SubsetTypeManager());

			// Returns the stub when the Edge Transport role exists and otherwise the Active
			// Directory watcher; whichever is chosen is wrapped in the always-verbose logging
			// aspect.
			var activeDirectoryDagClusterWatcher = RegisterSingleton<IDagClusterWatcher>(() =>
				watchdogContainer.WatchdogLoggingContainer.AddAlwaysVerboseLoggingAspect(
				ExchangeRolesProvider.Invoke().IsEdgeTransportRoleExist
				? (IDagClusterWatcher) new DagClusterWatcherStub()
				: new ActiveDirectoryDagClusterWatcher(
					DirectoryEntryFactory.Invoke(),
					ActiveDirectoryPathResolver.Invoke(),
					ConfigurationComponentLogger.Invoke(),
					watchdogContainer.ServerHostName.Invoke()),
				ConfigurationComponentLogger.Invoke()));

			// Default one day between DAG cluster status rechecks, scheduled through the delayed
			// job executer.
			_dagClusterStatusRecheckDelay = RegisterOverridableSingleton(() => _dagClusterStatusRecheckDelay, () => TimeSpan.FromDays(1));
			DagClusterWatcher = RegisterSingleton(() => new DagClusterWatcher(
														ConfigurationComponentLogger.Invoke(),
														activeDirectoryDagClusterWatcher.Invoke(),
														watchdogContainer.SchedulerDelayedJobExecuter.Invoke(),
														_dagClusterStatusRecheckDelay.Invoke()));

			XmlSubsetSerializerProvider = RegisterSingleton<IXmlSubsetSerializerProvider>(() =>
				new XmlSubsetSerializerProvider(
					SubsetTypeManager.Invoke(),
					_watchdogContainer.CommonContainer.XmlSerializerProvider.Invoke()));

			// ConfigManager fills both manager slots of SettingsTransport, so transport reads and
			// writes share the full wrapper chain.
			TransportSubsetUpdatingNotifier = RegisterSingleton(() => new TransportSubsetUpdatingNotifier(
				new SettingsTransport(
					ConfigManager.Invoke(),
					ConfigManager.Invoke(),
					XmlSubsetSerializerProvider.Invoke())));

			// Layering from outside in: size check against _maximumSavableSubsetSize, then verbose
			// logging, then the updating notifier. A subset over 6,291,456 is stopped before it is
			// logged or stored.
			var settingsTransport = RegisterSingleton<ISettingsTransport>(() => new SubsetSizeRestrictingSettingsTransportWrapper(
				new LoggingSettingsTransportDecorator(
					TransportSubsetUpdatingNotifier.Invoke(),
					LoggingInterceptorFactory.CreateVerboseLoggerForComponent(
						watchdogContainer.WatchdogLoggingContainer.ShouldLogVerboseDescriber.Invoke(),
						ConfigurationComponentLogger.Invoke())),
				_maximumSavableSubsetSize.Invoke(),
				watchdogContainer.CommonContainer.ResourceProvider.Invoke()));

			// Registered through the watchdog container's logging registration with the
			// configuration logger.
			InternalSettingsTransport = watchdogContainer.RegisterLoggingSingleton<ISettingsService>(() => new SettingsTransportAdapter(settingsTransport.Invoke()), () => ConfigurationComponentLogger.Invoke());

			var activeDirectoryLogger = RegisterSingleton(() => watchdogContainer.CreateComponentLogger<ActiveDirectoryLoggerEventType>("Configuration"));

			var serverProfileRoleSidProviderFactory = RegisterSingleton(() =>
				new ServerProfileRoleSidProviderFactory(
					ProfileStatusProvider.Invoke(),
					ConfigurationComponentLogger.Invoke()));

			var globalRoleSidProvider = RegisterSingleton(() =>
				new GlobalRoleSidProvider(
					DirectoryEntryFactory.Invoke(),
					watchdogContainer.CommonContainer.ResourceProvider.Invoke(),
					activeDirectoryLogger.Invoke()));

			// Obtained through the factory's Create, so it depends on ProfileStatusProvider at
			// creation time.
			var serverProfileRoleSidProvider =
				RegisterSingleton(() => serverProfileRoleSidProviderFactory.Invoke().Create());
			// Queried role SIDs come from the global provider first and the server-profile
			// provider second.
			var aggregatedRoleSidProvider = RegisterSingleton(() =>
				new AggregatedRoleSidProvider(
					new IRoleSidProvider[] { globalRoleSidProvider.Invoke(), serverProfileRoleSidProvider.Invoke() }));

			// Overridable. Both inner checkers are passed as factories, so neither is built at
			// registration. The real one is the Windows checker wrapped in a memoizer that uses
			// the scheduler.
			DomainUserMemberOfUserRoleChecker = RegisterOverridableSingleton(() => DomainUserMemberOfUserRoleChecker, () =>
				new DomainUserMemberOfUserRoleCheckerWithEdgeMode(
					LdapPathResolver.Invoke(),
					() => new DomainUserMemberOfUserRoleCheckerMemoizerDecorator(
						new WindowsDomainUserMemberOfUserRoleChecker(DirectoryEntryFactory.Invoke(),
							activeDirectoryLogger.Invoke(),
							watchdogContainer.CommonContainer.ResourceProvider.Invoke(),
							watchdogContainer.GroupMembersProvider.Invoke(),
							aggregatedRoleSidProvider.Invoke()),
						watchdogContainer.SchedulerDelayedJobExecuter.Invoke()),
					() => new RenviliaDomainUserMemberOfUserRoleCheckerStub(true, false, false)));

			var subsetRoleAccessProvider = RegisterSingleton(() =>
				new SubsetRoleAccessProvider(
					SubsetDescriptionProvider.Invoke()));

			// Combines the overridable role checker with per-subset role access rules; only the
			// WCF path uses it.
			var subsetAccessPermissionsChecker = RegisterSingleton(() =>
				new SubsetAccessPermissionsChecker(
					DomainUserMemberOfUserRoleChecker.Invoke(),
					subsetRoleAccessProvider.Invoke()));

			// Wraps the same settingsTransport singleton as InternalSettingsTransport, so size
			// limits and logging apply to both paths, and only this one checks permissions.
			var settingsTransportSecurityWrapper = RegisterSingleton<ISettingsTransport>(
				() =>
					new SettingsTransportSecurityWrapper(settingsTransport.Invoke(), subsetAccessPermissionsChecker.Invoke(),
						watchdogContainer.CommonContainer.ResourceProvider.Invoke(),
						watchdogContainer.SupportInformationLogger.Invoke()));

			SettingsWcfTransport = watchdogContainer.RegisterLoggingSingleton<ISettingsService>(
				() => new SettingsTransportAdapter(settingsTransportSecurityWrapper.Invoke()),
				() => ConfigurationComponentLogger.Invoke());

			// New SettingsTransport with the caching manager in both slots; see the property for
			// why it bypasses ConfigManager.
			InternalServerInProfileWritableSettingsTransport =
				watchdogContainer.RegisterLoggingSingleton<IServerInProfileWritableSettingsService>(
					() => new ServerInProfileWritableSettingsServiceWrapper(
								new SettingsTransport(
									_cachingConfigurationManager.Invoke(),
									_cachingConfigurationManager.Invoke(),
									XmlSubsetSerializerProvider.Invoke())),
					() => ConfigurationComponentLogger.Invoke());

			// Two distinct instances: the local one goes into the caching manager, the remote one
			// reaches only the version watcher and the aggregated event source.
			_localSubsetUpdatingNotifier = RegisterSingleton(() => new SubsetUpdatingNotifier());
			var remoteSubsetUpdatingNotifier = RegisterSingleton(() => new SubsetUpdatingNotifier());

			// Default one minute between subset version rechecks by the external version watcher.
			_subsetsVersionRecheckDelay = RegisterOverridableSingleton(() => _subsetsVersionRecheckDelay, () => TimeSpan.FromMinutes(1));
			// Method group registration, so CreateSubsetChangesLogger runs once, the first time
			// the logger is requested.
			SubsetChangesLogger = RegisterSingleton(CreateSubsetChangesLogger);

			// Receives both notifiers, the scheduler, the watcher logger, ConfigManager and the
			// recheck delay, plus the audit logger and subset descriptions for change records.
			var externalSubsetsVersionWatcher = RegisterSingleton(() => new SubsetsVersionWatcherWithAudit
											(
												new SubsetsVersionWatcherParams(
													_localSubsetUpdatingNotifier.Invoke(),
													remoteSubsetUpdatingNotifier.Invoke(),
													_watchdogContainer.SchedulerDelayedJobExecuter.Invoke(),
													configurationChangesLogger.Invoke(),
													ConfigManager.Invoke(),
													_subsetsVersionRecheckDelay.Invoke()),
													SubsetChangesLogger.Invoke(),
													SubsetDescriptionProvider.Invoke()));

			// The watcher is created here only so that it starts; the returned instance is
			// discarded.
			eagerObjectsInitializer.Add(() => externalSubsetsVersionWatcher.Invoke());

			AggregatedSubsetUpdatesEventSource = RegisterSingleton<ISubsetUpdatesEventSource>(() =>
				new AggregatedSubsetUpdatesEventSource(
					new ISubsetUpdatesEventSource[]
					{
						_localSubsetUpdatingNotifier.Invoke(),
						remoteSubsetUpdatingNotifier.Invoke()
					}));

			// Server identity comes from the DAG cluster watcher, so resolving it triggers that
			// watcher's Active Directory or stub path.
			ExchangeServerIdentityProvider = RegisterSingleton(() =>
				new ExchangeServerIdentityProvider(
					DagClusterWatcher.Invoke()));

			SubsetUpdatedEventRaiser = RegisterSingleton<ISubsetUpdatedEventRaiser>(
				() => _cachingConfigurationManager.Invoke());

			// Default false; see the property for what depends on it.
			IsStubInstallation = RegisterOverridableSingleton(() => IsStubInstallation, () => false);

			// Gets the caching manager as a delegate, resolved when the provider calls it, which
			// avoids building the manager chain merely to create the status provider.
			ProfileStatusProvider = RegisterSingleton(() => new ServerProfileStatusProvider(
																() => _cachingConfigurationManager.Invoke(),
																watchdogContainer.ConfigurationContainer.ExchangeServerEnvironment.Invoke(),
																watchdogContainer.ServerFqdn.Invoke(),
																watchdogContainer.ConfigurationContainer.ConfigurationComponentLogger.Invoke()));

			// Default 30, passed unchanged as the connection timeout of the SQL connection
			// factory.
			_databaseCheckerConnectionTimeout = RegisterOverridableSingleton(() => _databaseCheckerConnectionTimeout, () => 30);

			// The backend database configuration is loaded through a lambda, so each call picks up
			// the current IBackendDatabaseConfiguration2 rather than a copy taken at creation.
			var sqlServerDbConnectionFactory = RegisterSingleton(() => new ConfigurationDrivenSqlConnectionFactory(
																			() => watchdogContainer.ConfigurationContainer.ConfigManager.Invoke().Load<IBackendDatabaseConfiguration2>(),
																			_databaseCheckerConnectionTimeout.Invoke(),
																			watchdogContainer.SupportInformationLogger.Invoke(),
																			watchdogContainer.CommonContainer.ResourceProvider.Invoke(),
																			watchdogContainer.VerboseKernelLogger.Invoke()));

			// The cast makes the registered delegate a Func<IModuleChecker>, the type the
			// diagnostics provider accepts. _skipSqlDatabaseCheckAfterFailPeriod is assigned below
			// but read only when this factory runs.
			var sqlDatabaseChecker =
				RegisterSingleton(() => new SqlDatabaseChecker(
											ConfigurationComponentLogger.Invoke(),
											sqlServerDbConnectionFactory.Invoke(),
											watchdogContainer.CommonContainer.ResourceProvider.Invoke(),
											watchdogContainer.CommonContainer.CurrentTimeProvider.Invoke(),
											_skipSqlDatabaseCheckAfterFailPeriod.Invoke()) as IModuleChecker);

			// Default five minutes; passed to SqlDatabaseChecker as the period to skip checks
			// after a failure.
			_skipSqlDatabaseCheckAfterFailPeriod = RegisterOverridableSingleton(() => _skipSqlDatabaseCheckAfterFailPeriod,
				() => TimeSpan.FromMinutes(5));

			// Checkers are passed as delegates, not instances. Antispam and antiphishing are
			// combined into a new AggregatedModuleChecker each time the inner lambda is called.
			var renviliaDiagnosticsSubsetProvider = RegisterSingleton(() => new RenviliaDiagnosticsSubsetProvider(
				SubsetTypeManager.Invoke(),
				() => new AggregatedModuleChecker(
					new Func<IModuleChecker>[]
					{
						_watchdogContainer.AntispamFeatureContainer.AntispamScannerChecker,
						_watchdogContainer.AntispamFeatureContainer.AntiphishingScannerChecker
					}),
				_watchdogContainer.AntivirusFeatureContainer.AntivirusScannerChecker,
				sqlDatabaseChecker));

			// Not a singleton: every call goes to the general storage container's own delegate.
			ServerSideSubsetInstantiator = () => _generalConfigManagerContainer.ServerSideSubsetInstantiator.Invoke();

			// Gets the instantiator, the caching manager's non-caching manager and the XML
			// serializer provider.
			ResetterSubsetToDefaultValues = RegisterSingleton(() => new ResetterSubsetToDefaultValues(
				ServerSideSubsetInstantiator.Invoke(),
				_cachingConfigurationManager.Invoke().NonCachingConfigManager,
				XmlSubsetSerializerProvider.Invoke()));

			// The subset object is created by the type manager, then its installation path and
			// product version string are filled in; being a singleton, this same object is what
			// the read-only storage serves.
			ServerInformation = RegisterSingleton(() =>
				{
					IServerInformationSubset instance = SubsetTypeManager.Invoke().CreateObject<IServerInformationSubset>();
					instance.InstallationPath = watchdogContainer.CommonContainer.InstallationPath.Invoke();
					instance.Version = watchdogContainer.CommonContainer.ProductVersion.Invoke().ToString();
					return instance;
				});

			var serverInformationSubsetStorage = RegisterSingleton(() => new ReadonlyInstanceBasedSubsetStorage<IServerInformationSubset>(ServerInformation.Invoke()));

			// Chooses the stub on Edge deployments, judged by the startup container's deployment
			// information, and otherwise queries Exchange web services through Active Directory.
			var exchangeWebServiceListProvider = RegisterSingleton<IExchangeWebServiceListProvider>(() =>
				watchdogContainer.StartupContainer.DeploymentInformation.Invoke().IsEdge
					? (IExchangeWebServiceListProvider) new ExchangeWebServiceListProviderStub()
					: new ExchangeWebServiceListProvider(
						watchdogContainer.ConfigurationContainer.ConfigurationComponentLogger.Invoke(),
						watchdogContainer.ConfigurationContainer.DirectoryEntryFactory.Invoke(),
						watchdogContainer.ConfigurationContainer.ActiveDirectoryPathResolver.Invoke()));

			var exchangeWebServicesStorage = RegisterSingleton(() => new ExchangeWebServicesSubsetStorage(
				exchangeWebServiceListProvider.Invoke(),
				watchdogContainer.ConfigurationContainer.SubsetTypeManager.Invoke()));

			var mailboxClusteringModeSubsetProvider = RegisterSingleton(() => new MailboxClusteringModeSubsetProvider(
				SubsetTypeManager.Invoke(),
				watchdogContainer.ConfigurationContainer.ExchangeServerEnvironment.Invoke()));

			// Queued on the eager initializer so it is created and listening on the aggregated
			// source; it re-raises updates through the caching manager.
			var distributedStorageSyncLocal = RegisterSingleton(() => new GlobalListSubsetUpdatedEventRiser(
				watchdogContainer.ConfigurationContainer.AggregatedSubsetUpdatesEventSource.Invoke(),
				SubsetUpdatedEventRaiser.Invoke(),
				SubsetDescriptionProvider.Invoke()));

			eagerObjectsInitializer.Add(() => distributedStorageSyncLocal.Invoke());

			// The plain factory and the rediscovery wrapper share the same LdapPathResolver
			// singleton.
			DirectoryEntryFactory = RegisterSingleton(() => new DirectoryEntryFactoryWithDcRediscovery(
																new DirectoryEntryFactory(ConfigurationComponentLogger.Invoke(), LdapPathResolver.Invoke(), true),
																LdapPathResolver.Invoke()));

			// Registered on the content manager itself; the domain controller comes from the
			// startup container's domain controller subset.
			var ldapDcResolverAggregatorWithAvailabilitySelection = container.RegisterSingleton(() => LdapPathResolverHelpers.CreateLdapPathResolver(
																								watchdogContainer.StartupContainer.ActiveDirectoryDomainControllerSubset.Invoke().DomainController,
																								ConfigurationComponentLogger.Invoke(),
																								watchdogContainer.CommonContainer.CurrentTimeProvider.Invoke(),
																								true));

			// Combines the DC returned by AdamHelper.GetDcName() with the availability-selecting
			// aggregator; IsAdamModeEnabled here drives the partition resolver and change tracker
			// choices.
			LdapPathResolver = container.RegisterSingleton(() => new LdapDcResolverWithAdamSupport(new LdapDcResolverWithConfiguredDc(AdamHelper.GetDcName()),
																ldapDcResolverAggregatorWithAvailabilitySelection.Invoke(),
																ConfigurationComponentLogger.Invoke(),
																watchdogContainer.CommonContainer.ResourceProvider.Invoke(),
																IsStubInstallation.Invoke()));

			// Periodically reloads LDAP and partition resolution through the scheduler; nothing in
			// this container resolves it.
			LdapDcResolverPeriodicReloader = RegisterSingleton(() => new LdapDcResolverPeriodicReloader(watchdogContainer.SchedulerDelayedJobExecuter.Invoke(),
				LdapPathResolver.Invoke(), ActiveDirectoryPathResolver.Invoke()));

			ActiveDirectoryPathResolver = RegisterSingleton(() => new ActiveDirectoryPartitionResolver(DirectoryEntryFactory.Invoke(), _watchdogContainer.KernelLogger.Invoke()));

			// In ADAM mode the Edge resolver is built; otherwise the same instance as
			// ActiveDirectoryPathResolver is returned.
			ActiveDirectoryConfigurationPartitionPathResolver = RegisterSingleton(() =>
			{
				return LdapPathResolver.Invoke().IsAdamModeEnabled
					? (IActiveDirectoryConfigurationPartitionResolver)new EdgeActiveDirectoryConfigurationPartitionResolver(DirectoryEntryFactory.Invoke(), _watchdogContainer.KernelLogger.Invoke())
					: ActiveDirectoryPathResolver.Invoke();
			});

			ExchangeRolesProvider = RegisterSingleton(() => new ExchangeRolesProvider());

			SubsetDescriptionProvider = RegisterSingleton<ISubsetDescriptionProvider>(() =>
				new SubsetDescriptionProvider());


			// Default is the "Configuration" folder resolved under the installation path.
			_configurationFolder = RegisterOverridableSingleton(
				() => _configurationFolder,
				() => _watchdogContainer.CommonContainer.InstallationPathResolver.Invoke().Resolve("Configuration"));

			// Needs ProfileStatusProvider, which in turn needs the caching manager delegate and
			// the Exchange server environment.
			_profileCentralizationSubsetProvider = RegisterSingleton(
				() => new ProfileCentralizationSubsetProvider(SubsetTypeManager.Invoke(), ProfileStatusProvider.Invoke()));

			var onDemandMailboxScanningPublicFolderPathsSubsetStorage = RegisterSingleton(() =>
				new OnDemandMailboxScanningPublicFolderPathsSubsetStorage(
					watchdogContainer.AntivirusFeatureContainer.PublicFolderListProvider.Invoke(),
					SubsetTypeManager.Invoke()));

			// Creating this provider instantiates all twelve storages in the array, including the
			// antivirus and antispam feature containers' group-expanded providers.
			_explicitStorageFactoryProvider = RegisterSingleton<IExplicitStorageFactoryProvider>(() => new TraitBasedExplicitStorageFactoryProvider(
				SubsetDescriptionProvider.Invoke(),
				new ISubsetStorage[]
				{
					watchdogContainer.ExchangeStoragesSettingsStorageContainer.ExchangeStoragesSettingsStorage.Invoke(),
					exchangeWebServicesStorage.Invoke(),
					serverInformationSubsetStorage.Invoke(),
					mailboxClusteringModeSubsetProvider.Invoke(),
					watchdogContainer.AntivirusFeatureContainer.GroupExpandedAntivirusUserScanExclusionsSubsetProvider.Invoke(),
					watchdogContainer.AntivirusFeatureContainer.AttachmentFilteringRuleBasedGroupExpandedUsersScanSettingsProvider.Invoke(),
					watchdogContainer.AntivirusFeatureContainer.GroupExpandedBulkMessagesFilteringSettingsProvider.Invoke(),
					watchdogContainer.AntispamFeatureContainer.GroupExpandedAntispamUserScanExclusionsSubsetProvider.Invoke(),
					watchdogContainer.AntispamFeatureContainer.GroupExpandedAntispamMassMailReceiversWhitelistSubsetProvider.Invoke(),
					_profileCentralizationSubsetProvider.Invoke(),
					renviliaDiagnosticsSubsetProvider.Invoke(),
					onDemandMailboxScanningPublicFolderPathsSubsetStorage.Invoke()
				}));

			// Gets a fresh SubsetUpdatingNotifier, not the local or remote one, so its updates are
			// not merged into AggregatedSubsetUpdatesEventSource.
			this._profilelessConfigurationManager = RegisterSingleton<IConfigurationManager>(() => _profilelessConfigManagerContainer.CreateConfigurationManager(new SubsetUpdatingNotifier()));

			// Default 90 seconds between refreshes of the server product installation subset.
			this._serverProductInstallationSubsetRefreshingPeriod = RegisterOverridableSingleton(() => this._serverProductInstallationSubsetRefreshingPeriod,
				() => TimeSpan.FromSeconds(90));
			this._serverProductInstallationSubsetRefresher = RegisterOverridableSingleton(() => this._serverProductInstallationSubsetRefresher,
				() => new ServerProductInstallationSubsetRefresher(watchdogContainer.ExchangeClusterStatusProvider.Invoke(),
																	watchdogContainer.ServerFqdn.Invoke(),
																	ConfigManager.Invoke(),
																	XmlSubsetSerializerProvider.Invoke(),
																	this._watchdogContainer.SchedulerDelayedJobExecuter.Invoke(),
																	watchdogContainer.CommonContainer.CurrentTimeProvider.Invoke(),
																	this._serverProductInstallationSubsetRefreshingPeriod.Invoke()));

			// A separate registration that resolves to the aggregated source instance.
			this.SubsetUpdatesEventSource = this.RegisterSingleton(() => AggregatedSubsetUpdatesEventSource.Invoke());
			PersistenceManager = RegisterSingleton<IPersistenceManager>(() => new Enterprise.Configuration.PersistenceManager(ConfigManager.Invoke(), SubsetUpdatesEventSource.Invoke()));
			CredentialStorage = RegisterSingleton(() => new CredentialStorage());
			DataAccessLogicComponentFactory = RegisterSingleton(() => new DataAccessLogicComponentFactory());
			// Forwarding delegate, not a registration; each call asks the logging container's raw
			// sender.
			EmailSender = () => watchdogContainer.WatchdogLoggingContainer.RawEmailSender.Invoke();
			ReportTypeAndFilteringController = RegisterSingleton(() => new ReportTypeAndFilteringController());
			EmailAddressValidator = RegisterSingleton(() => new EmailAddressValidator());
			ExtensionOrReinstallProductFactService = RegisterSingleton<ExchangeWebServicesMailSender.IExtensionOrReinstallProductFactService>(() => new ExchangeWebServicesMailSender.ExtensionOrReinstallProductFactService());
			ProfileSettingsForAntivirusServiceTransport = RegisterSingleton<ExchangeWebServicesMailSender.IProfileSettingsForAntivirusService>(() => new ExchangeWebServicesMailSender.ProfileSettingsForAntivirusServiceTransport());
			ProfileSettingsForAntiPhishingServiceTransport = RegisterSingleton<global::Configuration.SecurityForExchange.Antispam.BusinessRules.IProfileSettingsForAntiPhishingService>(() => new global::Configuration.SecurityForExchange.Antispam.BusinessRules.ProfileSettingsForAntiPhishingServiceTransport());
			LicensingSubsetForKscProvider = RegisterSingleton<ExchangeWebServicesMailSender.ISettingsForKscTransferService<LicensingSubsetForKsc, Enterprise.Statistics.Core.ISettingsSubset>>(() => new ExchangeWebServicesMailSender.SettingsForKscTransferService<LicensingSubsetForKsc, Enterprise.Statistics.Core.ISettingsSubset>());
			AntivirusAntispamSubsetForKscProvider = RegisterSingleton<ExchangeWebServicesMailSender.ISettingsForKscTransferService<Antivirus.AntivirusAntispamSubsetForKsc, Enterprise.Statistics.Core.ISettingsSubset>>(() => new ExchangeWebServicesMailSender.SettingsForKscTransferService<Antivirus.AntivirusAntispamSubsetForKsc, Enterprise.Statistics.Core.ISettingsSubset>());
			AntiPhishingSubsetForKscProvider = RegisterSingleton<ExchangeWebServicesMailSender.ISettingsForKscTransferService<AntiPhishing.AntiPhishingSubsetForKsc, Enterprise.Statistics.Core.ISettingsSubset>>(() => new ExchangeWebServicesMailSender.SettingsForKscTransferService<AntiPhishing.AntiPhishingSubsetForKsc, Enterprise.Statistics.Core.ISettingsSubset>());

			// Queued so the refresher is created and schedules itself without a consumer.
			eagerObjectsInitializer.Add(() => this._serverProductInstallationSubsetRefresher.Invoke());

			// Subscribes to SubsetUpdatesEventSource and re-raises through the caching manager;
			// the line after the existing comment queues it.
			this._exchangeStoragesSubsetUpdateNotifier = this.RegisterSingleton(() => new ExchangeStoragesSubsetUpdateNotifier(
				watchdogContainer.ConfigurationContainer.SubsetUpdatesEventSource.Invoke(),
				SubsetUpdatedEventRaiser.Invoke()));

			// для того, чтобы делалась подписка на обновления параметров хранилища.
			eagerObjectsInitializer.Add(() => this._exchangeStoragesSubsetUpdateNotifier.Invoke());

			// Resolved through watchdogContainer.ConfigurationContainer, so resolving it pulls in
			// the DAG cluster watcher.
			this.ExchangeServerEnvironment = this.RegisterSingleton(() => new ExchangeServerEnvironment(watchdogContainer.ConfigurationContainer.DagClusterWatcher.Invoke()));

			// Same object as the caching manager's NonCachingConfigManager, registered so it is
			// resolved once.
			NonCachingConfigManager = RegisterSingleton(() => _cachingConfigurationManager.Invoke().NonCachingConfigManager);

			// Listens to subset updates and reads and writes through ConfigManager; queued below
			// so the subscription exists from startup.
			var loggerFolderRegistrySettingsUpdater = RegisterSingleton(() => new LoggerFolderRegistrySettingsUpdater(SubsetUpdatesEventSource.Invoke(),
				ConfigManager.Invoke(),
				ConfigManager.Invoke()));
			eagerObjectsInitializer.Add(() => loggerFolderRegistrySettingsUpdater.Invoke());

			var wellKnownActiveDirectoryPathsProvider = Container.RegisterSingleton(() => new WellKnownActiveDirectoryPathsProvider(
																			_watchdogContainer.CommonContainer.ResourceProvider.Invoke(),
																			ActiveDirectoryPathResolver.Invoke()));

			// Default one minute between Active Directory change polls, used by both the real
			// tracker and the stub.
			_activeDirectoryChangesTrackingInterval = container.RegisterOverridableSingleton(() => _activeDirectoryChangesTrackingInterval,
			() => TimeSpan.FromMinutes(1));

			var activeDirectoryChangeTrackerLogger = Container.RegisterSingleton(() => _watchdogContainer.ReactiveTestsDefaultContainer
										.CreateReactiveTestsComponentLogger<ActiveDirectoryChangeTrackerEvents>("watchdog"));

			// Default six hours between full Active Directory resynchronizations.
			_activeDirectoryFullResynchronizationPeriod = container.RegisterOverridableSingleton(() => _activeDirectoryFullResynchronizationPeriod,
				() => TimeSpan.FromHours(6));

			// Stub in stub installations or ADAM mode; the stub still gets the clock, scheduler,
			// interval and logger.
			var activeDirectoryChangeTracker =
				Container.RegisterSingleton<IActiveDirectoryChangeTracker>(
					() =>
						IsStubInstallation.Invoke() || LdapPathResolver.Invoke().IsAdamModeEnabled
							? (IActiveDirectoryChangeTracker)new ActiveDirectoryChangeTrackerStub(
								_watchdogContainer.CommonContainer.CurrentTimeProvider.Invoke(),
								_watchdogContainer.SchedulerDelayedJobExecuter.Invoke(),
								_activeDirectoryChangesTrackingInterval.Invoke(),
								activeDirectoryChangeTrackerLogger.Invoke())
							: new ActiveDirectoryChangeTracker(DirectoryEntryFactory.Invoke(),
								_watchdogContainer.ConfigurationContainer.LdapPathResolver.Invoke(),
								_watchdogContainer.CommonContainer.CurrentTimeProvider.Invoke(),
								_watchdogContainer.SchedulerDelayedJobExecuter.Invoke(),
								wellKnownActiveDirectoryPathsProvider.Invoke(),
								_activeDirectoryChangesTrackingInterval.Invoke(),
								_watchdogContainer.SupportInformationLogger.Invoke(),
								_activeDirectoryFullResynchronizationPeriod.Invoke(),
								activeDirectoryChangeTrackerLogger.Invoke()));

			// Registered with the persistence manager, which persists ProductInstallationList. It
			// pulls profile settings every five minutes, a fixed value, through the profileless
			// manager and the AD change tracker.
			_profileSettingsPullingSynchronizer = _watchdogContainer.RegisterSingletonWithPersistenceManager(() => new ProfileSettingsPullingSynchronizer(
																					SubsetDescriptionProvider.Invoke(),
																					ProfileStatusProvider.Invoke(),
																					_generalConfigManagerContainer.SubsetStorageFactoryResolverAdapter.Invoke(),
																					_profilelessConfigurationManager.Invoke(),
																					watchdogContainer.SchedulerDelayedJobExecuter.Invoke(),
																					TimeSpan.FromMinutes(5),
																					watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<ProfileSettingsPullingSynchronizerEvents>("watchdog"),
																					activeDirectoryChangeTracker.Invoke(),
																					watchdogContainer.CommonContainer.CurrentTimeProvider.Invoke(),
																					watchdogContainer.ServerFqdn.Invoke(),
																					XmlSubsetSerializerProvider.Invoke()), (configurer, item) => configurer.AddPersistedProperty(() => item.ProductInstallationList, false));

			eagerObjectsInitializer.Add(() => _profileSettingsPullingSynchronizer.Invoke());

			// Stub only in stub installations; in ADAM mode the real cache sits on the stub change
			// tracker.
			_activeDirectorySubsetsCache = Container.RegisterSingleton<IActiveDirectorySubsetsCache>(() => IsStubInstallation.Invoke()
				? new ActiveDirectorySubsetsCacheStub()
				: (IActiveDirectorySubsetsCache)new ActiveDirectorySubsetsCache(activeDirectoryChangeTracker.Invoke(), SubsetTypeManager.Invoke()));

			// Every entry is a delegate, so nothing is resolved here; the same bundle is shared by
			// the general, profileless and previous-version storage containers.
			var watchdogConfigManagerContainerArguments = new WatchdogConfigurationStorageArguments(
				container: base.Container,
				watchdogContainer: _watchdogContainer,
				() => this.ActiveDirectoryPathResolver.Invoke(),
				() => IsStubInstallation.Invoke(),
				() => XmlSubsetSerializerProvider.Invoke(),
				() => watchdogContainer.CommonContainer.XmlSerializerProvider.Invoke(),
				() => ConfigurationComponentLogger.Invoke(),
				() => SubsetDescriptionProvider.Invoke(),
				() => subsetRoleAccessProvider.Invoke(),
				() => SubsetTypeManager.Invoke(),
				() => DirectoryEntryFactory.Invoke(),
				() => _explicitStorageFactoryProvider.Invoke(),
				() => ExchangeServerIdentityProvider.Invoke(),
				() => ExchangeRolesProvider.Invoke(),
				() => _configurationFolder.Invoke(),
				() => wellKnownActiveDirectoryPathsProvider.Invoke(),
				() => _activeDirectorySubsetsCache.Invoke(),
				() => _cachingConfigurationManager.Invoke());

			// From here on factories that read _generalConfigManagerContainer can run; it uses the
			// real profile status provider and the current product version.
			_generalConfigManagerContainer = new WatchdogConfigurationStorageContainer(
				getProfileStatusProvider: () => ProfileStatusProvider.Invoke(),
				arguments: watchdogConfigManagerContainerArguments,
				productVersion: Constants.CurrentProductVersion);

			// Same arguments and version as the general container; only the always-out-of-profile
			// status provider differs.
			this._profilelessConfigManagerContainer = new WatchdogConfigurationStorageContainer(
				getProfileStatusProvider: () => new AlwaysOutOfProfileStatusProvider(),
				arguments: watchdogConfigManagerContainerArguments,
				productVersion: Constants.CurrentProductVersion);

			// Queued so it subscribes to the aggregated source at startup and reports updates
			// through the protection-state logging facility.
			var subsetUpdatedAdvancedLogging = RegisterSingleton(() => new SubsetUpdatedAdvancedLogging(AggregatedSubsetUpdatesEventSource.Invoke(),
				ConfigManager.Invoke(), watchdogContainer.WatchdogLoggingContainer.AntivirusProtectionStateChangeLoggingFacility.Invoke(),
				watchdogContainer.CommonContainer.ResourceProvider.Invoke()));

			eagerObjectsInitializer.Add(() => subsetUpdatedAdvancedLogging.Invoke());

			// ToArray creates every previous-version container now, before the upgrader parameters
			// can read them.
			this._previousProductVersionConfigManagerContainers =
				Constants.PreviousProductVersions.Select(version =>
					new WatchdogConfigurationStorageContainer(
					getProfileStatusProvider: () => ProfileStatusProvider.Invoke(),
					arguments: watchdogConfigManagerContainerArguments,
					productVersion: version)).ToArray();
			// Registered so the general container's big list modifier is resolved once.
			TransportBigListSubsetModifier = RegisterSingleton(() => _generalConfigManagerContainer.TransportBigListSubsetModifier.Invoke());
		}

		/// <summary>
		/// Called only inside the upgrader parameters factory; the upgraders share one
		/// SubsetUpgraderTools logging through the configuration logger.
		/// </summary>
		private ISubsetUpgrader[] CreateSubsetUpdaters(IResourceProvider resourceProvider)
		{
			return SubsetUpgradersCreator.CreateSubsetUpgraders(
				new SubsetUpgraderTools(ConfigurationComponentLogger.Invoke()),
				SubsetTypeManager.Invoke(),
				resourceProvider);
		}

		/// <summary>
		/// Builds the audit logger from a subsets difference provider, a SubsetChangedLogger
		/// writing to the event log and to the KSC events notifier, and a name extractor over
		/// subset descriptions.
		/// </summary>
		private SubsetChangesAuditLogger CreateSubsetChangesLogger()
		{
			var subsetsDifferenceProvider = new RenviliaSubsetsDifferenceProviderFactory(
				this.SubsetTypeManager.Invoke(),
				this.XmlSubsetSerializerProvider.Invoke(),
				_watchdogContainer.CommonContainer.ResourceProvider.Invoke()
				).CreateSubsetsDifferenceProvider();

			// Every record gets Information severity, the "Configuration" source and id 30000.
			var loggerParams = new EventLogParameters(EventSeverity.Information, "Configuration",
				(EventLogId)ConfigurationChangedEventId);
			var eventLog = _watchdogContainer.EventLog.Invoke();
			var resourceProvider = _watchdogContainer.CommonContainer.ResourceProvider.Invoke();

			var subsetChangedLogger = new SubsetChangedLogger(eventLog, loggerParams, resourceProvider, 
				_watchdogContainer.KscIntegrationContainer.EventsNotifier.Invoke());

			var subsetNameExtractor = new SubsetNameExtractor(this.SubsetDescriptionProvider.Invoke());

			return new SubsetChangesAuditLogger(
				subsetsDifferenceProvider,
				_watchdogContainer.SupportInformationLogger.Invoke(),
				subsetChangedLogger,
				this.SubsetTypeManager.Invoke(),
				subsetNameExtractor);
		}

		/// <summary>
		/// Each call builds a new argument bundle around the given holder while resolving shared
		/// singletons; the one-day AD cache interval becomes its invalidation interval.
		/// </summary>
		public GroupExpandedUserScanExclusionsProviderArguments<TUserScanExclusionSubset> CreateGroupExpandedUserScanExclusionsProviderArguments<TUserScanExclusionSubset>(
			PersistedValueHolder<TUserScanExclusionSubset> userScanExclusionSubsetHolder)
			where TUserScanExclusionSubset : class
		{
			return new GroupExpandedUserScanExclusionsProviderArguments<TUserScanExclusionSubset>(
				subsetTypeManager: SubsetTypeManager.Invoke(),
				subsetChangesNotifier: this.SubsetUpdatedEventRaiser.Invoke(),
				activeDirectoryGroupMembersProvider: this._activeDirectoryGroupMembersProvider.Invoke(),
				activeDirectoryMemberEmailsProvider: this.ActiveDirectoryMemberEmailsProvider.Invoke(),
				userScanExclusionSubsetHolder: userScanExclusionSubsetHolder,
				scheduler: _watchdogContainer.SchedulerDelayedJobExecuter.Invoke(),
				logger: ConfigurationComponentLogger.Invoke(),
				invalidationInterval: _adObjectsCacheInvalidationInterval.Invoke());
		}
	}
}
