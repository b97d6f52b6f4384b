/*
 * Registers the console's configuration services as singletons in a lightweight container and
 * exposes each one as a factory delegate, so an object is built only when its delegate is called.
 * The local factories feed one another and end in a subset storage factory resolver. That resolver
 * chooses among hardcoded, file, overridden, profile, Active Directory, explicit, identifiable and
 * big-list storages. It is wrapped by one adapter that both the subset instantiator and the
 * configuration manager use. Several lambdas read members that are assigned later in the
 * constructor, so no public delegate may be called until construction has finished.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Xml.Serialization;
using ClusterAwareness;
using ClusterAwareness.Interfaces;
using Common;
using Common.ActiveDirectoryConfigurationStorage;
using Common.Configuration;
using Common.Configuration.BigListStorage;
using Common.Configuration.Resolvers;
using Common.Configuration.SubsetsInformation;
using Enterprise.Common;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Collections;
using Enterprise.Common.Exceptions;
using Enterprise.Common.Internal.Connections;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Logging;
using Enterprise.Common.Utilities;
using Enterprise.Configuration;
using Enterprise.Configuration.ClientHolder.Interfaces;
using Enterprise.Configuration.Cryptography;
using Enterprise.Configuration.Loader;
using Enterprise.Configuration.Logging;
using Enterprise.Configuration.Persistence;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.Subsets.DeploymentInformation;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Configuration.SubsetTraits;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Logging;
using Enterprise.Logging.ComponentLogging;
using Configuration.SecurityForExchange;
using Configuration.SecurityForExchange.Antivirus;
using Configuration.SecurityForExchange.Backup;
using Configuration.SecurityForExchange.ExchangeServer;
using Configuration.SecurityForExchange.ExchangeWebServices;
using Configuration.SecurityForExchange.Profiles;
using Configuration.SecurityForExchange.Updates;
using Ui.Mmc.Implementation.Configuration;

namespace Renvilia.Containers.Mmc.ScopeNodes.Profiles
{
	/// <summary>
	/// Only these read-only delegate properties leave the class. The other services live in
	/// constructor locals and can be reached only through the lambdas that captured them.
	/// </summary>
	public sealed class UniversalConfigurationContainer
	{
		/// <summary>
		/// Lambdas capture the locals declared above them and read instance members when they are
		/// invoked, not when they are written. That is why a lambda near the top can use the
		/// adapter, ConfigurationManager or BigListSubsetModifierFactory even though those are
		/// assigned near the end. profileStatusProvider is captured and queried each time a
		/// dependent factory body runs.
		/// </summary>
		public UniversalConfigurationContainer(
			ILiteContainerContentManager container, 
			CommonConsoleContainer consoleContainer,
			IServerProfileStatusProvider profileStatusProvider, 
			Func<SubsetUpdatingNotifier> getSubsetUpdatingNotifier)
		{
			// The codec is kept as a singleton so that one instance can fill both slots of the
			// provider below.
			var transparentCryptographyCodec = container.RegisterSingleton(() =>
				new TransparentCodec());
			// Both constructor arguments receive the same registered codec, because each call to
			// the delegate returns the singleton.
			var cryptographyCodecProvider = container.RegisterSingleton(() =>
				new CryptographyCodecProvider(transparentCryptographyCodec(), transparentCryptographyCodec()));
			// The folder is resolved once, under "Configuration". The overridden, trait-based,
			// profile and global-list file storages all share it.
			var configurationFolder = container.RegisterSingleton(() => consoleContainer.InstallationPathResolver().Resolve("Configuration"));
			var defaultSubsetsProvider = container.RegisterSingleton(() => new RenviliaDefaultSubsetProvider(consoleContainer.SubsetTypeManager(), consoleContainer.CommonContainer.ResourceProvider()));
			// This lambda reads _serverSideSubsetStorageFactoryResolverAdapter when it runs, and
			// that field is assigned near the end of this constructor. Calling SubsetInstantiator
			// before then would invoke a null delegate and throw.
			SubsetInstantiator = container.RegisterSingleton<ISubsetLoader>(() =>
				new SubsetInstantiator(_serverSideSubsetStorageFactoryResolverAdapter(), consoleContainer.SubsetTypeManager())
					{DefaultSubsetsProvider = defaultSubsetsProvider()});
			// These subsets get their values in code instead of from storage. The factory is
			// handed to the resolver below, which presumably serves them from here.
			var hardcodedSubsetsFactory = container.RegisterSingleton(() => new HardcodedSubsetsFactory(
				consoleContainer.SubsetTypeManager(),
				consoleContainer.CreateHardcodedSubset<IRenviliaDeploymentInformation>(subset =>
					{
						// The helper builds a component record through the subset type manager and
						// sets only its ComponentId.
						Func<string, IComponentInformation> getComponentByName = componentName =>
						{
							var result = consoleContainer.SubsetTypeManager().CreateObject<IComponentInformation>();
							result.ComponentId = componentName;
							return result;
						};
						// The deployment information lists exactly these four component IDs, in
						// this order.
						subset.Components.AddRange(new[]
						{
							getComponentByName("Antispam"),
							getComponentByName("Antivirus"),
							getComponentByName("AntivirusTransport"),
							getComponentByName("AntivirusEws"),
						});
					}),
				consoleContainer.CreateHardcodedSubset<IServerInformationSubset>(subset =>
				{
					// These values will be checked on the server. They don't make sense on the client.
					subset.InstallationPath = string.Empty;
					subset.Version = string.Empty;
				}),
				consoleContainer.CreateHardcodedSubset<IMailboxClusteringModeSubset>(subset =>
				{
					// The console-side subset always reports that the server is not a group
					// member.
					subset.IsDagGroupMember = false;
				}),
				consoleContainer.CreateHardcodedSubset<IAntispamUpdateStatusSubset>(),
				consoleContainer.CreateHardcodedSubset<IAntivirusUpdateStatusSubset>(),
				consoleContainer.CreateHardcodedSubset<IBasesDistributionUpdateStatusSubset>(),
				consoleContainer.CreateHardcodedSubset<IBackupConfigurationSubset2>(),
				consoleContainer.CreateHardcodedSubset<IBasesDistributionSettings>(),
				consoleContainer.CreateHardcodedSubset<IProfileCentralizationSubset>(subset =>
					{
						// The owning profile is read from profileStatusProvider when this
						// initializer runs, not when the container is built.
						var profileEnvironment = ProfileCentralizationEnvironment.Profile;
						profileEnvironment.OwningProfile = profileStatusProvider.GetServerProfileStatus().ProfileName;
						subset.ProfileEnvironment = profileEnvironment;
					})
				));
			
			// The configuration logger is shared by the serializable storage parameters, and
			// through them by every file-based storage factory.
			var configurationLogger = container.RegisterSingleton(() => new ConfigurationLogger(consoleContainer.ConfigurationComponentLogger(), consoleContainer.CommonContainer.ResourceProvider()));
			// The serializer provider, codec provider and logger are bundled once here. The three
			// file storage factories below, and the global-list file factory, all reuse this
			// bundle.
			var serializableConfigurationStorageFactoryParameters = container.RegisterSingleton(() => new SerializableConfigurationStorageFactoryParameters(consoleContainer.XmlSubsetSerializerProvider(), cryptographyCodecProvider(), configurationLogger()));
			var overriddenFileStorageFactory = container.RegisterSingleton(() => new OverriddenFileStorageFactory(configurationFolder(), serializableConfigurationStorageFactoryParameters(), consoleContainer.SubsetDescriptionProvider()));
			var fileStorageFactory = container.RegisterSingleton(() => new TraitBasedFileStorageFactory(configurationFolder(), serializableConfigurationStorageFactoryParameters(), consoleContainer.SubsetDescriptionProvider()));
			// Unlike the other file factories, this one also takes the profile status provider and
			// the stub-installation flag.
			var overriddenProfileStorageFactory = container.RegisterSingleton(() => new OverriddenProfileStorageFactory(configurationFolder(), profileStatusProvider, serializableConfigurationStorageFactoryParameters(), consoleContainer.SubsetDescriptionProvider(), consoleContainer.IsStubInstallation()));
			// The server name is read once, on the first call, and is then fixed for the
			// container's lifetime.
			var serverFullHostName = container.RegisterSingleton(() => ServerNameProvider.ServerName);
			// ConfigurationManager is passed as the delegate itself and is not invoked here. This
			// keeps the manager from being needed while its own storage chain is being built.
			var exchangeStoragesSettingsStorageBaseParameters = container.RegisterSingleton(() => new ExchangeStoragesSettingsStorageBaseParameters(consoleContainer.GeneralLogger(), consoleContainer.SubsetTypeManager(), consoleContainer.DirectoryEntryFactory(), consoleContainer.ActiveDirectoryPathResolver(), ConfigurationManager, serverFullHostName(), consoleContainer.IsStubInstallation()));
			// The profile name is taken when this storage is first created. A later change of
			// profile is not seen by this instance.
			var exchangeStoragesSettingsStorage = container.RegisterSingleton(() => new ExchangeStoragesSettingsStorageProfiled(exchangeStoragesSettingsStorageBaseParameters(), profileStatusProvider.GetServerProfileStatus().ProfileName));
			var webServiceListProvider = container.RegisterSingleton(() =>
				new ExchangeWebServiceListProvider(
					consoleContainer.GeneralLogger(),
					consoleContainer.DirectoryEntryFactory(),
					consoleContainer.ActiveDirectoryPathResolver()));
			var exchangeWebServicesStorage = container.RegisterSingleton(() =>
				new ExchangeWebServicesSubsetStorage(webServiceListProvider(), consoleContainer.SubsetTypeManager()));
			SupportInformationLogger = container.RegisterSingleton(() =>
					new SupportInformationLogger(new ComponentLogger<SupportInformationEvent>(consoleContainer.Logger(), consoleContainer.LoggerEventsContainer.LoggerEventRegistry(), "Kernel")));
			// Explicit storages are grouped here: the profiled Exchange storages settings storage
			// and the Exchange web services storage.
			var explicitStorageFactoryProvider = container.RegisterSingleton(() =>
				new TraitBasedExplicitStorageFactoryProvider(
					consoleContainer.SubsetDescriptionProvider(),
					exchangeStoragesSettingsStorage(),
					exchangeWebServicesStorage()
				));
			// This factory builds its own TraitBasedFileStorageFactory with the same arguments as
			// fileStorageFactory, so it does not share that instance. It also passes the full
			// machine name.
			var fileIdentifiableStorageFactory = container.RegisterSingleton(() =>
				new GlobalListFileStorageFactory(
					new TraitBasedFileStorageFactory(configurationFolder(),
						serializableConfigurationStorageFactoryParameters(),
						consoleContainer.SubsetDescriptionProvider()),
					consoleContainer.SubsetTypeManager(),
					HostAndDomainEnvironment.FullMachineName
				));
			// Active Directory storage events are logged through the general logger at debug
			// severity.
			var activeDirectoryStorageLogger = container.RegisterSingleton(() =>
				new ComponentLoggerUntypedWrapper<ActiveDirectoryStorageLoggerEvents>(
					consoleContainer.GeneralLogger(), EventSeverity.Debug));
			var wellKnownActiveDirectoryPathsProvider = container.RegisterSingleton(() =>
				new WellKnownActiveDirectoryPathsProvider(consoleContainer.CommonContainer.ResourceProvider(), consoleContainer.ActiveDirectoryPathResolver()));
			var subsetNameGetter = container.RegisterSingleton(() => new SubsetNameGetter(consoleContainer.SubsetDescriptionProvider(), consoleContainer.CommonContainer.ProductVersion()));
			var activeDirectorySubsetContainersManager = container.RegisterSingleton(() =>
				new ActiveDirectorySubsetContainersManager(
					consoleContainer.DirectoryEntryFactory(),
					activeDirectoryStorageLogger()));
			// The configuration manager is again deferred behind a lambda. The manager reaches
			// back to this provider through the resolver, global AD storage, storage parameters,
			// access provider and role SID factory, so an eager call here would re-enter the
			// manager's own construction.
			ProfileSettingsProvider = container.RegisterSingleton(() =>
				new ProfileSubsetBasedSettingsProvider(() => ConfigurationManager()));
			ProfileRoleSidProviderFactory = container.RegisterSingleton(() =>
				new ProfileRoleSidProviderFactory(
					ProfileSettingsProvider(),
					activeDirectoryStorageLogger()));
			var activeDirectoryLogger = container.RegisterSingleton(() =>
				new ComponentLoggerUntypedWrapper<ActiveDirectoryLoggerEventType>(
					consoleContainer.GeneralLogger(), EventSeverity.Debug));
			// Global role SIDs come from Active Directory. Profile role SIDs come from
			// ProfileRoleSidProviderFactory, and both are combined below.
			var globalRoleSidProvider = container.RegisterSingleton(() =>
				new GlobalRoleSidProvider(
					consoleContainer.DirectoryEntryFactory(),
					consoleContainer.CommonContainer.ResourceProvider(),
					activeDirectoryLogger()));
			// Subset access combines the profile role SIDs, the global role SIDs and per-subset
			// role access taken from subset descriptions.
			var subsetUserAccessProvider = container.RegisterSingleton(() =>
				new SubsetUserAccessProvider(
					ProfileRoleSidProviderFactory(),
					globalRoleSidProvider(),
					new SubsetRoleAccessProvider(consoleContainer.SubsetDescriptionProvider()),
						consoleContainer.SubsetDescriptionProvider()));
			// These parameters use the nested stub identity provider, so the Exchange server
			// identifier is the local full machine name. The configuration manager is again
			// reached only through a lambda.
			var activeDirectoryStorageParameters = container.RegisterSingleton(() =>
				new CommonActiveDirectoryStorageParameters(
					activeDirectoryStorageLogger(),
					consoleContainer.CommonContainer.ResourceProvider(),
					new ExchangeServerIdentityProviderStub(),
					consoleContainer.DirectoryEntryFactory(),
					wellKnownActiveDirectoryPathsProvider(),
					HostAndDomainEnvironment.FullMachineName,
					subsetNameGetter(),
					subsetUserAccessProvider(),
					() => ConfigurationManager(),
					activeDirectorySubsetContainersManager()
					));
			// The default is a one-minute interval. The next line defaults the full
			// resynchronization period to six hours.
			_activeDirectoryChangesTrackingInterval = container.RegisterOverridableSingleton(() => _activeDirectoryChangesTrackingInterval, () => TimeSpan.FromMinutes(1));
			_activeDirectoryFullResynchronizationPeriod = container.RegisterOverridableSingleton(() => _activeDirectoryFullResynchronizationPeriod, () => TimeSpan.FromHours(6));
			// One stub cache instance is shared by the AD storage parameters, the big-list storage
			// factory and the big-list modifier factory.
			var activeDirectorySubsetsCache = container.RegisterSingleton(() => new ActiveDirectorySubsetsCacheStub());
			var activeDirectoryConfigurationStorageFactoryParameters = container.RegisterSingleton(() =>
				new ActiveDirectoryConfigurationStorageFactoryParameters(
					consoleContainer.XmlSubsetSerializerProvider(),
					consoleContainer.SubsetTypeManager(),
					consoleContainer.SubsetDescriptionProvider(),
					activeDirectoryStorageParameters(),
					activeDirectorySubsetsCache()
				));
			// The global-subset, profile and global-list AD factories all share one parameters
			// singleton, and through it the same cache and access rules.
			var globalSubsetsActiveDirectoryStorageFactory = container.RegisterSingleton(() =>
				new GlobalSubsetsActiveDirectoryStorageFactory(
					activeDirectoryConfigurationStorageFactoryParameters()));
			var profileStorageFactory = container.RegisterSingleton(() =>
				new ProfileStorageFactory(
					activeDirectoryConfigurationStorageFactoryParameters(), profileStatusProvider));
			var globalListStorageFactory = container.RegisterSingleton(() =>
				new GlobalListStorageFactory(
					activeDirectoryConfigurationStorageFactoryParameters(),
					new IdentifiableSubsetStorageFactory(activeDirectoryConfigurationStorageFactoryParameters())
					));
			// This manager builds its own SubsetNameGetter and DirectoryEntryUserAccessSetter
			// instead of using the registered subsetNameGetter.
			var profilesSubsetRoleManager = container.RegisterSingleton(() =>
				new ProfilesSubsetRoleManager(
					consoleContainer.DirectoryEntryFactory(),
					consoleContainer.SubsetDescriptionProvider(),
					new SubsetNameGetter(consoleContainer.SubsetDescriptionProvider(), consoleContainer.CommonContainer.ProductVersion()),
					consoleContainer.CommonContainer.ResourceProvider(),
					consoleContainer.ActiveDirectoryPathResolver(),
					new DirectoryEntryUserAccessSetter(),
					subsetUserAccessProvider(),
					consoleContainer.GeneralLogger()
					));
			var profilesContainerRoleManager = container.RegisterSingleton(() =>
				new ProfilesContainerRoleManager(
					consoleContainer.DirectoryEntryFactory(),
					consoleContainer.CommonContainer.ResourceProvider(),
					consoleContainer.ActiveDirectoryPathResolver(),
					new DirectoryEntryUserAccessSetter(),
					new ContainerUserAccessProvider(
						ProfileRoleSidProviderFactory(),
						globalRoleSidProvider(),
						new ConfigurationContainerAccessProvider()),
					consoleContainer.GeneralLogger()
					));
			// A stub installation gets ProfilesRoleManagerStub. Otherwise, container and subset
			// role managers are combined. The flag is read when the factory first runs.
			var profilesRoleManager = container.RegisterSingleton<IProfilesRoleManager>(() =>
			{
				if (!consoleContainer.IsStubInstallation())
				{
					return new ProfilesRoleManager(profilesContainerRoleManager(), profilesSubsetRoleManager());
				}
				return new ProfilesRoleManagerStub();
			});
			var profileListSubsetStorageFactory = container.RegisterSingleton(() =>
				new ProfileListSubsetStorageFactory(
					globalSubsetsActiveDirectoryStorageFactory(),
					profilesRoleManager(),
					consoleContainer.GeneralLogger()
				));
			var identifiableStorageFactory = container.RegisterSingleton(() => new IdentifiableSubsetStorageFactory(activeDirectoryConfigurationStorageFactoryParameters()));
			// The chooser is given a non-clustered cluster status provider and the stub identity
			// provider, so the console always treats the server as a standalone machine.
			var bigListStorageChooser = container.RegisterSingleton(() =>
				new BigListStorageChooser(
					consoleContainer.ActiveDirectoryPathResolver(),
					profileStatusProvider,
					new NotClusteredExchangeClusterStatusProvider(),
					new ExchangeServerIdentityProviderStub(),
					wellKnownActiveDirectoryPathsProvider(),
					consoleContainer.SubsetDescriptionProvider(),
					consoleContainer.IsStubInstallation(),
					false
					));
			// BigListSubsetModifierFactory is read only when this lambda runs, after the
			// constructor assigns it. A big-list storage falls back to fileStorageFactory where
			// the chooser picks files.
			var bigListStorageFactory = container.RegisterSingleton(() =>
				new BigListSubsetStorageFactory(
					consoleContainer.SubsetDescriptionProvider(),
					new ActiveDirectoryBigListSubsetStorageParameters(
						consoleContainer.DirectoryEntryFactory(),
						consoleContainer.SubsetTypeManager(),
						BigListSubsetModifierFactory()
					),
					bigListStorageChooser(),
					fileStorageFactory(),
					consoleContainer.XmlSubsetSerializerProvider(),
					activeDirectorySubsetsCache()
				));
			// The resolver receives every storage factory built above. The lambda reports whether
			// a subset type is overridden by asking overriddenFileStorageFactory, which is also
			// passed in as a factory. Resolver logging is discarded through EmptyComponentLogger.
			var serverSideSubsetStorageFactoryResolver = container.RegisterSingleton(() =>
				new ProfileConsoleSubsetStorageFactoryResolver(
					consoleContainer.SubsetDescriptionProvider(),
					new EmptyComponentLogger(),
					hardcodedSubsetsFactory(),
					new SubsetStorageFactoryGlobalResolverArguments(
						profileStatusProvider,
						consoleContainer.IsStubInstallation(),
						consoleContainer.ActiveDirectoryPathResolver(),
						type => overriddenFileStorageFactory().IsSubsetOverridden(type),
						fileStorageFactory(),
						overriddenProfileStorageFactory(),
						explicitStorageFactoryProvider(),
						profileListSubsetStorageFactory(),
						fileIdentifiableStorageFactory(),
						globalSubsetsActiveDirectoryStorageFactory(),
						profileStorageFactory(),
						globalListStorageFactory(),
						overriddenFileStorageFactory(),
						identifiableStorageFactory(),
						bigListStorageFactory())));
			// Both SubsetInstantiator and ConfigurationManager resolve storages through this
			// single adapter.
			_serverSideSubsetStorageFactoryResolverAdapter = container.RegisterSingleton(() => new SubsetStorageFactoryResolverAdapter(serverSideSubsetStorageFactoryResolver(),
				new EmptyComponentLogger()));

			// The caller's factory delegate is registered as it is, so the caller decides how the
			// notifier is created.
			SubsetUpdatingNotifier = container.RegisterSingleton(getSubsetUpdatingNotifier);

			// Calls pass from the outermost wrapper inward. Audit data is added first, then
			// logging, then error translation using the resource provider, and then handling of
			// protected subsets with the local storage instantiator. The call finally reaches the
			// core manager, which loads subsets through SubsetInstantiator and the resolver
			// adapter.
			ConfigurationManager = container.RegisterSingleton<IConfigurationManager> (() =>
				new AuditDataAddingConfigurationManagerWrapper(
					new LoggingConfigurationManagerWrapper(
						new ProvidingNiceErrorsConfigurationManagerWrapper(
							new ProtectedSubsetsInUiAwareConfigurationManagerWrapper(
								new ConfigurationManager(
									consoleContainer.ConfigurationComponentLogger(),
									cryptographyCodecProvider(), SubsetInstantiator(), consoleContainer.XmlSubsetSerializerProvider(),
									_serverSideSubsetStorageFactoryResolverAdapter(),
									SubsetUpdatingNotifier(), consoleContainer.SubsetTypeManager()
								),
								consoleContainer.LocalStorageSubsetInstantiator()
							),
							consoleContainer.CommonContainer.ResourceProvider()
						),
						consoleContainer.CommonContainer.XmlSerializerProvider(),
						consoleContainer.VerboseLogger()
					)
				) 
			);

			// The modifier factory gets its own new SubsetUpdatingNotifier, not the registered
			// SubsetUpdatingNotifier delegate. Audit data comes from the current Windows identity.
			BigListSubsetModifierFactory = container.RegisterSingleton(() => new ServiceSideBigListSubsetModifierFactory(
				consoleContainer.DirectoryEntryFactory(),
				consoleContainer.XmlSubsetSerializerProvider(),
				fileStorageFactory(),
				subsetUserAccessProvider(),
				bigListStorageChooser(),
				activeDirectorySubsetContainersManager(),
				defaultSubsetsProvider(),
				new SubsetUpdatingNotifier(),
				new CurrentWindowsIdentityAuditDataProvider(consoleContainer.SubsetTypeManager()),
				activeDirectorySubsetsCache()
				));
		}
		
		/// <summary>
		/// This field is assigned once, near the end of the constructor. The SubsetInstantiator and
		/// ConfigurationManager lambdas depend on it.
		/// </summary>
		private readonly Func<SubsetStorageFactoryResolverAdapter> _serverSideSubsetStorageFactoryResolverAdapter;
		/// <summary>
		/// Both TimeSpan fields hold overridable delegates, defaulting to one minute and six hours.
		/// </summary>
		readonly Func<TimeSpan> _activeDirectoryChangesTrackingInterval;
		readonly Func<TimeSpan> _activeDirectoryFullResynchronizationPeriod;

		public Func<IProfileSettingsProvider> ProfileSettingsProvider { get; }
		public Func<IProfileRoleSidProviderFactory> ProfileRoleSidProviderFactory { get; }
		/// <summary>
		/// This is the decorated manager built above. Calling it triggers construction of the whole
		/// storage chain on its first use.
		/// </summary>
		public Func<IConfigurationManager> ConfigurationManager { get; }
		public Func<ISubsetLoader> SubsetInstantiator { get; }
		public Func<SubsetUpdatingNotifier> SubsetUpdatingNotifier { get; }
		/// <summary>
		/// Its value is read lazily by the big-list storage factory, so it is assigned after that
		/// factory is registered.
		/// </summary>
		public Func<IServiceSideBigListSubsetModifierFactory> BigListSubsetModifierFactory { get; }
		public Func<SupportInformationLogger> SupportInformationLogger { get; }
		
		/// <summary>
		/// The stub reports the local full machine name as the server identifier. It is passed to
		/// both the AD storage parameters and the big-list storage chooser.
		/// </summary>
		private sealed class ExchangeServerIdentityProviderStub : IExchangeServerIdentityProvider
		{
			public string ServerIdentifier
			{
				get
				{
					return HostAndDomainEnvironment.FullMachineName;
				}
			}
		}
	}	
}
