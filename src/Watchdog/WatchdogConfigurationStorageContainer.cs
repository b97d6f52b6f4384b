/*
 * Builds the watchdog's configuration storage object graph. The constructor registers each Create
 * method through RegisterSingleton and keeps the returned Func. Each Create method builds its
 * object by calling the Funcs of the services it needs, plus values from the arguments object.
 * Loggers, codecs and storage parameters feed the storage factories, which feed two resolvers: one
 * with Active Directory storage and one for Edge. WatchdogSubsetStorageFactoryResolver combines
 * the two using the Exchange roles provider. Its adapter and the SubsetInstantiator built on that
 * adapter are then passed into every ConfigurationManager that CreateConfigurationManager returns.
 */
using System;

using Common;
using Common.ActiveDirectoryConfigurationStorage;
using Common.Configuration;
using Common.Configuration.BigListStorage;
using Common.Configuration.Resolvers;
using Common.Configuration.SubsetsInformation;
using Common.Configuration.SubsetsInformation.Traits;
using Configuration.SecurityForExchange.ExchangeWebServices;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Logging;
using Enterprise.Common.LiteContainer;
using Enterprise.Configuration;
using Enterprise.Configuration.ClientHolder.Interfaces;
using Enterprise.Configuration.Cryptography;
using Enterprise.Configuration.Logging;
using Enterprise.Configuration.Loader;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.UpdateNotifications;

namespace Renvilia.Containers.Watchdog
{
	public sealed partial class WatchdogConfigurationStorageContainer : LiteContainerBase
	{
		/// <summary>
		/// The profile status provider is kept as a Func and is invoked inside the chooser, profile
		/// and resolver factories, so it is requested only when those factories run.
		/// </summary>
		public WatchdogConfigurationStorageContainer(Func<IServerProfileStatusProvider> getProfileStatusProvider, WatchdogConfigurationStorageArguments arguments, string productVersion)
			: base(arguments.Container)
		{
			_arguments = arguments;
			profileStatusProvider = getProfileStatusProvider;
			this.productVersion = productVersion;
			// Registrations follow dependency order: each Create method reads only fields assigned
			// on earlier lines, so none of them reads a field that is still null, whether
			// RegisterSingleton runs its factory at once or later. A new registration must go
			// below every service its factory calls.
			configurationLogger = RegisterSingleton(CreateConfigurationLogger);
			activeDirectoryStorageLogger = RegisterSingleton(CreateActiveDirectoryStorageLogger);
			subsetNameGetter = RegisterSingleton(CreateSubsetNameGetter);
			bigListStorageChooser = RegisterSingleton(CreateBigListStorageChooser);
			defaultSubsetsProvider = RegisterSingleton(CreateDefaultSubsetsProvider);
			registryStorageFactory = RegisterSingleton(CreateRegistryStorageFactory);
			edgeHardcodedSubsetsFactory = RegisterSingleton(CreateEdgeHardcodedSubsetsFactory);
			transparentCryptographyCodec = RegisterSingleton(CreateTransparentCryptographyCodec);
			userSpecificCryptographyCodec = RegisterSingleton(CreateUserSpecificCryptographyCodec);
			// This provider pairs the transparent codec with the user-specific one; the next
			// registration pairs the transparent codec with itself, and the two feed different
			// storage parameter sets.
			_cryptographyCodecProvider = RegisterSingleton(CreateCryptographyCodecProvider);
			transparentCryptographyCodecProvider = RegisterSingleton(CreateTransparentCryptographyCodecProvider);
			serializableConfigurationStorageFactoryParameters = RegisterSingleton(CreateSerializableConfigurationStorageFactoryParameters);
			transparentSerializableConfigurationStorageFactoryParameters = RegisterSingleton(CreateTransparentSerializableConfigurationStorageFactoryParameters);
			overriddenFileStorageFactory = RegisterSingleton(CreateOverriddenFileStorageFactory);
			fileStorageFactory = RegisterSingleton(CreateFileStorageFactory);
			subsetContainerManager = RegisterSingleton(CreateSubsetContainerManager);
			subsetUserAccessProvider = RegisterSingleton(CreateSubsetUserAccessProvider);
			activeDirectoryStorageParameters = RegisterSingleton(CreateCommonActiveDirectoryStorageParameters);
			serviceSideBigListSubsetModifierFactory = RegisterSingleton(CreateServiceSideBigListSubsetModifierFactory);
			// This is assigned through the public setter of the property rather than a private
			// field.
			TransportBigListSubsetModifier = RegisterSingleton(CreateTransportBigListSubsetModifier);
			overriddenProfileStorageFactory = RegisterSingleton(CreateOverriddenProfileStorageFactory);
			globalListFileStorageFactory = RegisterSingleton(CreateFileGlobalListStorageFactory);
			activeDirectoryConfigurationStorageFactoryParameters = RegisterSingleton(CreateActiveDirectoryConfigurationStorageFactoryParameters);
			globalSubsetsActiveDirectoryStorageFactory = RegisterSingleton(CreateGlobalSubsetsActiveDirectoryStorageFactory);
			profileStorageFactory = RegisterSingleton(CreateProfileStorageFactory);
			identifiableStorageFactory = RegisterSingleton(CreateIdentifiableStorageFactory);
			bigListStorageFactory = RegisterSingleton(CreateBigListStorageFactory);
			globalListStorageFactory = RegisterSingleton(CreateGlobalListStorageFactory);
			subsetStorageFactoryGlobalResolverArguments = RegisterSingleton(CreateSubsetStorageFactoryGlobalResolverArguments);
			activeDirectoryStorageFactory = RegisterSingleton(CreateActiveDirectoryStorageFactory);
			watchdogWithAdSubsetStorageFactoryResolver = RegisterSingleton(CreateWatchdogWithAdSubsetStorageFactoryResolver);
			edgeSubsetStorageFactory = RegisterSingleton(CreateEdgeSubsetStorageFactory);
			watchdogOnEdgeSubsetStorageFactoryResolver = RegisterSingleton(CreateWatchdogOnEdgeSubsetStorageFactoryResolver);
			subsetStorageFactoryResolver = RegisterSingleton(CreateSubsetStorageFactoryResolver);
			SubsetStorageFactoryResolverAdapter = RegisterSingleton(CreateSubsetStorageFactoryResolverAdapter);
			// Registered last because the instantiator reads both the resolver adapter and the
			// default subsets provider.
			ServerSideSubsetInstantiator = RegisterSingleton(CreateServerSideSubsetInstantiator);
		}

		public Func<ISubsetLoader> ServerSideSubsetInstantiator
		{
			get;
		}

		public Func<SubsetStorageFactoryResolverAdapter> SubsetStorageFactoryResolverAdapter
		{
			get;
		}

		/// <summary>
		/// Unlike the other two public properties this one has a setter, so callers can replace the
		/// registered Func after construction.
		/// </summary>
		public Func<ITransportBigListSubsetModifier> TransportBigListSubsetModifier
		{
			get;
			set;
		}

		/// <summary>
		/// Builds a new ConfigurationManager on every call; only its parts (codec provider, subset
		/// loader, resolver adapter) come from the registered Funcs, and the event raiser is
		/// supplied by the caller.
		/// </summary>
		public IConfigurationManager CreateConfigurationManager(ISubsetUpdatedEventRaiser eventRaiser)
		{
			// The last argument narrows the subset descriptions to those carrying
			// SaveVerboseLoggingSubsetTrait and passes just their subset types.
			return new ConfigurationManager(_arguments.ConfigurationComponentLogger(), _cryptographyCodecProvider(),
				ServerSideSubsetInstantiator(), _arguments.XmlSubsetSerializerProvider(),
				SubsetStorageFactoryResolverAdapter(), eventRaiser, _arguments.SubsetTypeManager(),
				 _arguments.SubsetDescriptionProvider().WhereHasTrait<
						SaveVerboseLoggingSubsetTrait>().SubsetTypes());
		}

		private ConfigurationLogger CreateConfigurationLogger()
		{
			// Combines the component logger from the arguments with the common container's
			// resource provider.
			return new ConfigurationLogger(arguments.ConfigurationComponentLogger(), arguments.WatchdogContainer.CommonContainer.ResourceProvider());
		}

		private IComponentLogger<ActiveDirectoryStorageLoggerEvents> CreateActiveDirectoryStorageLogger()
		{
			// The Active Directory storage logger is created under the "Configuration" component
			// name; the same name is used for the role SID provider's logger further down.
			return arguments.WatchdogContainer.CreateComponentLogger<ActiveDirectoryStorageLoggerEvents>("Configuration");
		}

		private SubsetNameGetter CreateSubsetNameGetter()
		{
			// The product version passed to the constructor is used here.
			return new SubsetNameGetter(arguments.SubsetDescriptionProvider(), productVersion);
		}

		private BigListStorageChooser CreateBigListStorageChooser()
		{
			// The chooser receives the environment facts it needs up front: the AD path resolver,
			// profile status, cluster status, server identity, well-known AD paths, the stub
			// installation flag and the Edge transport role check.
			return new BigListStorageChooser(arguments.ActiveDirectoryPathResolver(), profileStatusProvider(), arguments.WatchdogContainer.ExchangeClusterStatusProvider(), arguments.WatchdogContainer.ConfigurationContainer.ExchangeServerIdentityProvider(), arguments.WellKnownActiveDirectoryPathsProvider(), arguments.SubsetDescriptionProvider(), arguments.IsStubInstallation(), arguments.ExchangeRolesProvider().IsEdgeTransportRoleExist);
		}

		private RenviliaDefaultSubsetProvider CreateDefaultSubsetsProvider()
		{
			return new RenviliaDefaultSubsetProvider(arguments.SubsetTypeManager(), arguments.WatchdogContainer.CommonContainer.ResourceProvider());
		}

		private TraitBasedRegistryStorageFactory CreateRegistryStorageFactory()
		{
			return new TraitBasedRegistryStorageFactory(arguments.SubsetTypeManager(), arguments.SubsetDescriptionProvider(), arguments.ConfigurationComponentLogger());
		}

		/// <summary>
		/// Supplies fixed subsets to the Edge resolver: a profile centralization subset whose
		/// environment is set to StandaloneServer.
		/// </summary>
		private HardcodedSubsetsFactory CreateEdgeHardcodedSubsetsFactory()
		{
			return new HardcodedSubsetsFactory(
				arguments.SubsetTypeManager(),
				new object[]
					{
						CreateHardcodedSubset<IProfileCentralizationSubset>(arguments, subset =>
							{
								subset.ProfileEnvironment = ProfileCentralizationEnvironment.StandaloneServer;
							})
					}
				);
		}

		/// <summary>
		/// Creates the subset through the subset type manager and runs setupInstance on it before
		/// returning it, so the hardcoded subsets factory only receives already configured objects.
		/// The arguments parameter hides the property of the same name.
		/// </summary>
		private T CreateHardcodedSubset<T>(WatchdogConfigurationStorageArguments arguments, Action<T> setupInstance) where T : class
		{
			var subset = arguments.SubsetTypeManager().CreateObject<T>();
			setupInstance(subset);
			return subset;
		}

		private TransparentCodec CreateTransparentCryptographyCodec()
		{
			return new TransparentCodec();
		}

		private UserSpecificCryptographyCodec CreateUserSpecificCryptographyCodec()
		{
			return new UserSpecificCryptographyCodec();
		}

		/// <summary>
		/// The general codec provider combines the transparent and user-specific codecs; the main
		/// serializable storage parameters and every ConfigurationManager use it.
		/// </summary>
		private CryptographyCodecProvider CreateCryptographyCodecProvider()
		{
			return new CryptographyCodecProvider(transparentCryptographyCodec(), userSpecificCryptographyCodec());
		}

		/// <summary>
		/// Uses the transparent codec in both slots; only the transparent storage parameters below
		/// consume this provider.
		/// </summary>
		private CryptographyCodecProvider CreateTransparentCryptographyCodecProvider()
		{
			return new CryptographyCodecProvider(transparentCryptographyCodec(), transparentCryptographyCodec());
		}

		/// <summary>
		/// Shared serialization settings for file-based storages: XML serializer provider, the
		/// general codec provider and the configuration logger.
		/// </summary>
		private SerializableConfigurationStorageFactoryParameters CreateSerializableConfigurationStorageFactoryParameters()
		{
			return new SerializableConfigurationStorageFactoryParameters(
				arguments.XmlSubsetSerializerProvider(),
				_cryptographyCodecProvider(),
				configurationLogger());
		}

		/// <summary>
		/// Same as above but with the transparent-only codec provider; in this class only the
		/// overridden profile storage factory uses it.
		/// </summary>
		private SerializableConfigurationStorageFactoryParameters CreateTransparentSerializableConfigurationStorageFactoryParameters()
		{
			return new SerializableConfigurationStorageFactoryParameters(
				arguments.XmlSubsetSerializerProvider(),
				transparentCryptographyCodecProvider(),
				configurationLogger());
		}

		/// <summary>
		/// Reads from the same configuration folder and with the same parameters as the trait-based
		/// file storage factory; the global resolver arguments also use its IsSubsetOverridden
		/// member.
		/// </summary>
		private OverriddenFileStorageFactory CreateOverriddenFileStorageFactory()
		{
			return new OverriddenFileStorageFactory(
				arguments.ConfigurationFolder(),
				serializableConfigurationStorageFactoryParameters(),
				arguments.SubsetDescriptionProvider());
		}

		private TraitBasedFileStorageFactory CreateFileStorageFactory()
		{
			return new TraitBasedFileStorageFactory(
				arguments.ConfigurationFolder(),
				serializableConfigurationStorageFactoryParameters(),
				arguments.SubsetDescriptionProvider());
		}

		/// <summary>
		/// Manages AD subset containers using the directory entry factory and the AD storage
		/// logger.
		/// </summary>
		private ActiveDirectorySubsetContainersManager CreateSubsetContainerManager()
		{
			return new ActiveDirectorySubsetContainersManager(arguments.DirectoryEntryFactory(),
				activeDirectoryStorageLogger());
		}

		/// <summary>
		/// Composes access control from profile-based role SIDs, global role SIDs read from AD, the
		/// subset role access provider and the subset descriptions.
		/// </summary>
		private SubsetUserAccessProvider CreateSubsetUserAccessProvider()
		{
			return new SubsetUserAccessProvider(
				new ProfileRoleSidProviderFactory(
					new ProfileSubsetBasedSettingsProvider(() => arguments.ConfigurationManager()),
					activeDirectoryStorageLogger()),
				new GlobalRoleSidProvider(arguments.DirectoryEntryFactory(),
					arguments.WatchdogContainer.CommonContainer.ResourceProvider(),
					arguments.WatchdogContainer.CreateComponentLogger<ActiveDirectoryLoggerEventType>("Configuration")),
				arguments.SubsetRoleAccessProvider(),
				arguments.SubsetDescriptionProvider());
		}

		/// <summary>
		/// Gathers the AD inputs shared by AD storages, including the subset name getter, user
		/// access provider and container manager registered above; the configuration manager is
		/// again passed as a lambda for the same deferral.
		/// </summary>
		private CommonActiveDirectoryStorageParameters CreateCommonActiveDirectoryStorageParameters()
		{
			return new CommonActiveDirectoryStorageParameters(activeDirectoryStorageLogger(),
				arguments.WatchdogContainer.CommonContainer.ResourceProvider(),
				arguments.ExchangeServerIdentityProvider(),
				arguments.DirectoryEntryFactory(),
				arguments.WellKnownActiveDirectoryPathsProvider(),
				arguments.WatchdogContainer.ServerFqdn(),
				subsetNameGetter(),
				subsetUserAccessProvider(),
				() => arguments.ConfigurationManager(),
				subsetContainerManager());
		}

		/// <summary>
		/// A new WcfAuditDataProvider is created inside this factory method. The serializer
		/// provider and event raiser come from the watchdog's configuration container, not from the
		/// arguments.
		/// </summary>
		private ServiceSideBigListSubsetModifierFactory CreateServiceSideBigListSubsetModifierFactory()
		{
			return new ServiceSideBigListSubsetModifierFactory(
				arguments.DirectoryEntryFactory(),
				arguments.WatchdogContainer.ConfigurationContainer.XmlSubsetSerializerProvider(),
				fileStorageFactory(),
				subsetUserAccessProvider(),
				bigListStorageChooser(),
				subsetContainerManager(),
				defaultSubsetsProvider(),
				arguments.WatchdogContainer.ConfigurationContainer.SubsetUpdatedEventRaiser(),
				new WcfAuditDataProvider(arguments.SubsetTypeManager()),
				arguments.ActiveDirectorySubsetsCache());
		}

		/// <summary>
		/// The adapter built from the service-side modifier factory is wrapped in a logging
		/// decorator, so callers of the Func receive the wrapper.
		/// </summary>
		private ITransportBigListSubsetModifier CreateTransportBigListSubsetModifier()
		{
			return new LoggingTransportBigListSubsetModifierWrapper(
				new TransportBigListSubsetModifierAdapter(
				arguments.SubsetDescriptionProvider(),
				serviceSideBigListSubsetModifierFactory(),
				arguments.XmlSerializerProvider(),
				arguments.SubsetTypeManager()),
				arguments.ConfigurationComponentLogger());
		}

		/// <summary>
		/// Uses the transparent serializable parameters, so profile data in this storage goes
		/// through the transparent codec in both codec slots.
		/// </summary>
		private OverriddenProfileStorageFactory CreateOverriddenProfileStorageFactory()
		{
			return new OverriddenProfileStorageFactory(
				arguments.ConfigurationFolder(),
				profileStatusProvider(),
				transparentSerializableConfigurationStorageFactoryParameters(),
				arguments.SubsetDescriptionProvider(),
				arguments.IsStubInstallation());
		}

		/// <summary>
		/// Builds its own TraitBasedFileStorageFactory with the same inputs as the registered one
		/// rather than calling fileStorageFactory(), and ties the global list to this server's
		/// identifier.
		/// </summary>
		private GlobalListFileStorageFactory CreateFileGlobalListStorageFactory()
		{
			return new GlobalListFileStorageFactory(
				new TraitBasedFileStorageFactory(
				arguments.ConfigurationFolder(),
				serializableConfigurationStorageFactoryParameters(),
				arguments.SubsetDescriptionProvider()),
				arguments.SubsetTypeManager(),
				arguments.ExchangeServerIdentityProvider().ServerIdentifier);
		}

		/// <summary>
		/// These parameters are shared by five AD factories: global subsets, profile, identifiable,
		/// global list and clustered subsets.
		/// </summary>
		private ActiveDirectoryConfigurationStorageFactoryParameters CreateActiveDirectoryConfigurationStorageFactoryParameters()
		{
			return new ActiveDirectoryConfigurationStorageFactoryParameters(
				arguments.XmlSubsetSerializerProvider(),
				arguments.SubsetTypeManager(),
				arguments.SubsetDescriptionProvider(),
				activeDirectoryStorageParameters(),
				arguments.ActiveDirectorySubsetsCache());
		}

		private GlobalSubsetsActiveDirectoryStorageFactory CreateGlobalSubsetsActiveDirectoryStorageFactory()
		{
			return new GlobalSubsetsActiveDirectoryStorageFactory(
				activeDirectoryConfigurationStorageFactoryParameters());
		}

		private ProfileStorageFactory CreateProfileStorageFactory()
		{
			return new ProfileStorageFactory(activeDirectoryConfigurationStorageFactoryParameters(), profileStatusProvider());
		}

		private IdentifiableSubsetStorageFactory CreateIdentifiableStorageFactory()
		{
			return new IdentifiableSubsetStorageFactory(activeDirectoryConfigurationStorageFactoryParameters());
		}

		/// <summary>
		/// The AD big-list storage parameters are built inline on each call and bundled with the
		/// chooser and the file storage factory, so the big-list factory can hand out either kind
		/// of storage.
		/// </summary>
		private BigListSubsetStorageFactory CreateBigListStorageFactory()
		{
			var activeDirectoryBigListSubsetStorageParameters = new ActiveDirectoryBigListSubsetStorageParameters(
				arguments.DirectoryEntryFactory(), arguments.SubsetTypeManager(), serviceSideBigListSubsetModifierFactory());

			return new BigListSubsetStorageFactory(arguments.SubsetDescriptionProvider(), activeDirectoryBigListSubsetStorageParameters,
				bigListStorageChooser(), fileStorageFactory(),
				arguments.XmlSubsetSerializerProvider(),
				arguments.ActiveDirectorySubsetsCache());
		}

		/// <summary>
		/// The global list storage factory also receives the identifiable subset storage factory.
		/// </summary>
		private GlobalListStorageFactory CreateGlobalListStorageFactory()
		{
			return new GlobalListStorageFactory(activeDirectoryConfigurationStorageFactoryParameters(), identifiableStorageFactory());
		}

		/// <summary>
		/// Collects every non-clustered storage factory, the overridden check and environment flags
		/// into one argument object, which only the AD resolver below consumes.
		/// </summary>
		private SubsetStorageFactoryGlobalResolverArguments CreateSubsetStorageFactoryGlobalResolverArguments()
		{
			return new SubsetStorageFactoryGlobalResolverArguments(
				profileStatusProvider(),
				arguments.IsStubInstallation(),
				arguments.ActiveDirectoryPathResolver(),
				overriddenFileStorageFactory().IsSubsetOverridden,
				fileStorageFactory(), overriddenProfileStorageFactory(),
				arguments.ExplicitStorageFactoryProvider(),
				globalSubsetsActiveDirectoryStorageFactory(),
				globalListFileStorageFactory(),
				globalSubsetsActiveDirectoryStorageFactory(),
				profileStorageFactory(),
				globalListStorageFactory(),
				overriddenFileStorageFactory(),
				identifiableStorageFactory(),
				bigListStorageFactory());
		}

		/// <summary>
		/// The clustered AD factory is passed to the AD resolver separately from the global
		/// arguments, together with the cluster status provider.
		/// </summary>
		private ClusteredSubsetsActiveDirectoryStorageFactory CreateActiveDirectoryStorageFactory()
		{
			return new ClusteredSubsetsActiveDirectoryStorageFactory(activeDirectoryConfigurationStorageFactoryParameters());
		}

		/// <summary>
		/// Resolver for servers that use AD storage: it gets the cluster status, the clustered AD
		/// factory, the registry factory and the global resolver arguments.
		/// </summary>
		private WatchdogWithAdSubsetStorageFactoryResolver CreateWatchdogWithAdSubsetStorageFactoryResolver()
		{
			return new WatchdogWithAdSubsetStorageFactoryResolver(
				arguments.SubsetDescriptionProvider(),
				arguments.ConfigurationComponentLogger(),
				arguments.WatchdogContainer.ExchangeClusterStatusProvider(),
				activeDirectoryStorageFactory(),
				registryStorageFactory(),
				subsetStorageFactoryGlobalResolverArguments());
		}

		/// <summary>
		/// Edge storage is file based and also receives the Exchange roles provider and the server
		/// FQDN.
		/// </summary>
		private EdgeSubsetStorageFactory CreateEdgeSubsetStorageFactory()
		{
			return new EdgeSubsetStorageFactory(
				fileStorageFactory(), arguments.ExchangeRolesProvider(), arguments.WatchdogContainer.ServerFqdn(),
				arguments.SubsetDescriptionProvider());
		}

		/// <summary>
		/// The Edge resolver gets no AD-backed factory; it resolves among the registry, Edge file,
		/// global list file, hardcoded and explicit storage factories.
		/// </summary>
		private WatchdogOnEdgeSubsetStorageFactoryResolver CreateWatchdogOnEdgeSubsetStorageFactoryResolver()
		{
			return new WatchdogOnEdgeSubsetStorageFactoryResolver(
				arguments.SubsetDescriptionProvider(),
				arguments.ConfigurationComponentLogger(),
				registryStorageFactory(),
				edgeSubsetStorageFactory(),
				globalListFileStorageFactory(),
				edgeHardcodedSubsetsFactory(),
				arguments.ExplicitStorageFactoryProvider());
		}

		/// <summary>
		/// Top-level resolver: holds the Exchange roles provider beside the AD and Edge resolvers
		/// so it can delegate between them.
		/// </summary>
		private WatchdogSubsetStorageFactoryResolver CreateSubsetStorageFactoryResolver()
		{
			return new WatchdogSubsetStorageFactoryResolver(
				arguments.ExchangeRolesProvider(),
				watchdogWithAdSubsetStorageFactoryResolver(),
				watchdogOnEdgeSubsetStorageFactoryResolver());
		}

		private SubsetStorageFactoryResolverAdapter CreateSubsetStorageFactoryResolverAdapter()
		{
			// Wraps the top-level resolver with the configuration logger; the instantiator and
			// ConfigurationManager depend on this adapter, not on the resolver directly.
			return new SubsetStorageFactoryResolverAdapter(subsetStorageFactoryResolver(), arguments.ConfigurationComponentLogger());
		}

		private ISubsetLoader CreateServerSideSubsetInstantiator()
		{
			// DefaultSubsetsProvider is assigned in the object initializer, so it is in place
			// before the Func hands the instance to any caller.
			return new SubsetInstantiator(SubsetStorageFactoryResolverAdapter(), arguments.SubsetTypeManager()) { DefaultSubsetsProvider = defaultSubsetsProvider() };
		}

		/// <summary>
		/// Stores the constructor arguments; the private property below returns this same field
		/// under the name arguments.
		/// </summary>
		private readonly WatchdogConfigurationStorageArguments _arguments;
		private WatchdogConfigurationStorageArguments arguments { get { return _arguments; } }
		/// <summary>
		/// A Func, so each factory that needs profile status requests it at its own call time.
		/// </summary>
		private readonly Func<IServerProfileStatusProvider> profileStatusProvider;
		private readonly string productVersion;
		/// <summary>
		/// These fields hold the Funcs returned by RegisterSingleton; every Create method reaches
		/// its dependencies only through them.
		/// </summary>
		private readonly Func<ConfigurationLogger> configurationLogger;
		private readonly Func<IComponentLogger<ActiveDirectoryStorageLoggerEvents>> activeDirectoryStorageLogger;
		private readonly Func<SubsetNameGetter> subsetNameGetter;
		private readonly Func<BigListStorageChooser> bigListStorageChooser;
		private readonly Func<RenviliaDefaultSubsetProvider> defaultSubsetsProvider;
		private readonly Func<TraitBasedRegistryStorageFactory> registryStorageFactory;
		/// <summary>
		/// Holds the hardcoded subsets that only the Edge resolver uses.
		/// </summary>
		private readonly Func<HardcodedSubsetsFactory> edgeHardcodedSubsetsFactory;
		private readonly Func<TransparentCodec> transparentCryptographyCodec;
		private readonly Func<UserSpecificCryptographyCodec> userSpecificCryptographyCodec;
		/// <summary>
		/// Codec provider with the transparent codec in both slots, as opposed to
		/// _cryptographyCodecProvider at the end of the list.
		/// </summary>
		private readonly Func<CryptographyCodecProvider> transparentCryptographyCodecProvider;
		private readonly Func<SerializableConfigurationStorageFactoryParameters> serializableConfigurationStorageFactoryParameters;
		private readonly Func<SerializableConfigurationStorageFactoryParameters> transparentSerializableConfigurationStorageFactoryParameters;
		private readonly Func<OverriddenFileStorageFactory> overriddenFileStorageFactory;
		private readonly Func<TraitBasedFileStorageFactory> fileStorageFactory;
		private readonly Func<ActiveDirectorySubsetContainersManager> subsetContainerManager;
		private readonly Func<SubsetUserAccessProvider> subsetUserAccessProvider;
		private readonly Func<CommonActiveDirectoryStorageParameters> activeDirectoryStorageParameters;
		private readonly Func<ServiceSideBigListSubsetModifierFactory> serviceSideBigListSubsetModifierFactory;
		private readonly Func<OverriddenProfileStorageFactory> overriddenProfileStorageFactory;
		private readonly Func<GlobalListFileStorageFactory> globalListFileStorageFactory;
		private readonly Func<ActiveDirectoryConfigurationStorageFactoryParameters> activeDirectoryConfigurationStorageFactoryParameters;
		private readonly Func<GlobalSubsetsActiveDirectoryStorageFactory> globalSubsetsActiveDirectoryStorageFactory;
		private readonly Func<ProfileStorageFactory> profileStorageFactory;
		private readonly Func<IdentifiableSubsetStorageFactory> identifiableStorageFactory;
		private readonly Func<BigListSubsetStorageFactory> bigListStorageFactory;
		private readonly Func<GlobalListStorageFactory> globalListStorageFactory;
		private readonly Func<SubsetStorageFactoryGlobalResolverArguments> subsetStorageFactoryGlobalResolverArguments;
		private readonly Func<ClusteredSubsetsActiveDirectoryStorageFactory> activeDirectoryStorageFactory;
		private readonly Func<WatchdogWithAdSubsetStorageFactoryResolver> watchdogWithAdSubsetStorageFactoryResolver;
		private readonly Func<EdgeSubsetStorageFactory> edgeSubsetStorageFactory;
		private readonly Func<WatchdogOnEdgeSubsetStorageFactoryResolver> watchdogOnEdgeSubsetStorageFactoryResolver;
		private readonly Func<WatchdogSubsetStorageFactoryResolver> subsetStorageFactoryResolver;
		/// <summary>
		/// General codec provider used by the main storage parameters and every
		/// ConfigurationManager; it is registered right after the two codecs it combines.
		/// </summary>
		private readonly Func<CryptographyCodecProvider> _cryptographyCodecProvider;
	}
}
