namespace Renvilia.Containers.Watchdog
{
    using System;
    using Common;
    using Common.ActiveDirectoryConfigurationStorage;
    using Enterprise.Common.ActiveDirectory;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.Logging;
    using Enterprise.Common.XmlSerialization;
    using Enterprise.Configuration;
    using Enterprise.Configuration.Logging;
    using Enterprise.Configuration.Persistence;
    using Enterprise.Configuration.Storage;
    using Enterprise.Configuration.SubsetTraits;

    /// <summary>
    /// Watchdog configuration storage constructor arguments.
    /// </summary>
    public sealed class WatchdogConfigurationStorageArguments
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WatchdogConfigurationStorageArguments"/> class.
        /// </summary>
        public WatchdogConfigurationStorageArguments(
            ILiteContainerContentManager container,
            WatchdogContainer watchdogContainer,
            Func<IActiveDirectoryPartitionResolver> activeDirectoryPathResolver,
            Func<bool> isStubInstallation, 
            Func<IXmlSubsetSerializerProvider> xmlSubsetSerializerProvider, 
            Func<IXmlSerializerProvider> xmlSerializerProvider, 
            Func<IComponentLogger<ConfigurationEventType>> configurationComponentLogger, 
            Func<ISubsetDescriptionProvider> subsetDescriptionProvider, 
            Func<ISubsetRoleAccessProvider> subsetRoleAccessProvider,
            Func<ISubsetTypeManager> subsetTypeManager, 
            Func<IDirectoryEntryFactory> directoryEntryFactory, 
            Func<IExplicitStorageFactoryProvider> explicitStorageFactoryProvider, 
            Func<IExchangeServerIdentityProvider> exchangeServerIdentityProvider, 
            Func<ExchangeRolesProvider> exchangeRolesProvider, 
            Func<string> configurationFolder, 
            Func<IWellKnownActiveDirectoryPathsProvider> wellKnownActiveDirectoryPathsProvider,
            Func<IActiveDirectorySubsetsCache> activeDirectorySubsetsCache, 
            Func<IConfigurationManager> configurationManager)
        {
            // Values are stored exactly as given, with no checks. None of the delegates is invoked
            // here, so building these arguments resolves no service; each one runs only when a
            // consumer calls it, and runs again on every call. A null argument is kept as is and
            // shows up only where a consumer reads or invokes it. Assignment order differs from
            // parameter order and has no effect, since each step is a plain store with no side
            // effects.
            ExchangeRolesProvider = exchangeRolesProvider;
            ConfigurationFolder = configurationFolder;
            ExplicitStorageFactoryProvider = explicitStorageFactoryProvider;
            ExchangeServerIdentityProvider = exchangeServerIdentityProvider;
            DirectoryEntryFactory = directoryEntryFactory;
            // Container and WatchdogContainer are the only arguments taken as ready instances
            // rather than delegates, so both must already exist when these arguments are built.
            Container = container;
            WatchdogContainer = watchdogContainer;
            ActiveDirectoryPathResolver = activeDirectoryPathResolver;
            // IsStubInstallation and ConfigurationFolder are delegates as well, so their values
            // are computed when a consumer invokes them, not when these arguments are built.
            IsStubInstallation = isStubInstallation;
            XmlSubsetSerializerProvider = xmlSubsetSerializerProvider;
            XmlSerializerProvider = xmlSerializerProvider;
            ConfigurationComponentLogger = configurationComponentLogger;
            SubsetDescriptionProvider = subsetDescriptionProvider;
            SubsetRoleAccessProvider = subsetRoleAccessProvider;
            SubsetTypeManager = subsetTypeManager;
            WellKnownActiveDirectoryPathsProvider = wellKnownActiveDirectoryPathsProvider;
            ActiveDirectorySubsetsCache = activeDirectorySubsetsCache;
            // Every property is get-only and set only in this constructor, so an instance never
            // switches to a different dependency after construction. Swapping one means building a
            // new instance.
            ConfigurationManager = configurationManager;
        }

        /// <summary><para>
        /// Gets the container.
        /// </para></summary>
        public ILiteContainerContentManager Container { get; }

        /// <summary><para>
        /// Gets the watchdog container.
        /// </para></summary>
        public WatchdogContainer WatchdogContainer { get; }

        /// <summary><para>
        /// Gets the active directory path resolver.
        /// </para></summary>
        public Func<IActiveDirectoryPartitionResolver> ActiveDirectoryPathResolver { get; }

        /// <summary><para>
        /// Gets the stub installation provider.
        /// </para></summary>
        public Func<bool> IsStubInstallation { get; }

        /// <summary><para>
        /// Gets the configuration folder provider.
        /// </para></summary>
        public Func<string> ConfigurationFolder { get; }

        /// <summary><para>
        /// Gets the xml subset serializer provider.
        /// </para></summary>
        public Func<IXmlSubsetSerializerProvider> XmlSubsetSerializerProvider { get; }

        /// <summary><para>
        /// Gets the xml serializer provider.
        /// </para></summary>
        public Func<IXmlSerializerProvider> XmlSerializerProvider { get; }

        /// <summary><para>
        /// Gets the configuration component logger.
        /// </para></summary>
        public Func<IComponentLogger<ConfigurationEventType>> ConfigurationComponentLogger { get; }

        /// <summary><para>
        /// Gets the subset description provider.
        /// </para></summary>
        public Func<ISubsetDescriptionProvider> SubsetDescriptionProvider { get; }

        /// <summary><para>
        /// Gets the subset role access provider.
        /// </para></summary>
        public Func<ISubsetRoleAccessProvider> SubsetRoleAccessProvider { get; }

        /// <summary><para>
        /// Gets the subset type manager.
        /// </para></summary>
        public Func<ISubsetTypeManager> SubsetTypeManager { get; }

        /// <summary><para>
        /// Gets the directory entry factory.
        /// </para></summary>
        public Func<IDirectoryEntryFactory> DirectoryEntryFactory { get; }

        /// <summary><para>
        /// Gets the explicit storage factory provider.
        /// </para></summary>
        public Func<IExplicitStorageFactoryProvider> ExplicitStorageFactoryProvider { get; }

        /// <summary><para>
        /// Gets the exchange server identity provider.
        /// </para></summary>
        public Func<IExchangeServerIdentityProvider> ExchangeServerIdentityProvider { get; }

        /// <summary><para>
        /// Gets the exchange roles provider.
        /// </para></summary>
        public Func<ExchangeRolesProvider> ExchangeRolesProvider { get; }

        /// <summary><para>
        /// Gets the well known active directory paths provider.
        /// </para></summary>
        public Func<IWellKnownActiveDirectoryPathsProvider> WellKnownActiveDirectoryPathsProvider { get; }

        /// <summary><para>
        /// Gets the active directory subsets cache.
        /// </para></summary>
        public Func<IActiveDirectorySubsetsCache> ActiveDirectorySubsetsCache { get; }

        /// <summary><para>
        /// Gets the configuration manager.
        /// </para></summary>
        public Func<IConfigurationManager> ConfigurationManager { get; }
    }
}
