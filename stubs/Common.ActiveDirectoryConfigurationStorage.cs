// Stand-in for the maker's Common.ActiveDirectoryConfigurationStorage (not available here): plain.
using System;
using Common.ActiveDirectory.ChangeTracking;
using Common.ActiveDirectoryProviders;
using Common.Configuration.Resolvers;
using Common.Configuration.SubsetsInformation;
using Configuration.SecurityForExchange.ExchangeWebServices;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.SubsetTraits;

namespace Common.ActiveDirectoryConfigurationStorage
{
    public enum ActiveDirectoryStorageLoggerEvents
    {
        SyncError,
        SyncWarning
    }
}

namespace Common.ActiveDirectoryConfigurationStorage
{
    public class ActiveDirectoryConfigurationStorageFactoryParameters
    {
        public ActiveDirectoryConfigurationStorageFactoryParameters(global::Enterprise.Configuration.Storage.IXmlSubsetSerializerProvider xmlSubsetSerializerProvider, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider, CommonActiveDirectoryStorageParameters commonActiveDirectoryStorageParameters, global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectorySubsetsCache activeDirectorySubsetsCacheStub)
        {
        }
    }

    public class ActiveDirectorySubsetContainersManager
    {
        public ActiveDirectorySubsetContainersManager(global::Common.ActiveDirectoryConfigurationStorage.IDirectoryEntryFactory directoryEntryFactory, global::Enterprise.Common.Logging.IComponentLogger componentLoggerUntypedWrapper)
        {
        }
    }

    public class ClusteredSubsetsActiveDirectoryStorageFactory
    {
        public ClusteredSubsetsActiveDirectoryStorageFactory(object value)
        {
        }
    }

    public class CommonActiveDirectoryStorageParameters
    {
        public CommonActiveDirectoryStorageParameters(global::Enterprise.Common.Logging.IComponentLogger componentLoggerUntypedWrapper, IResourceProvider resourceProvider, object exchangeServerIdentityProviderStub, global::Common.ActiveDirectoryConfigurationStorage.IDirectoryEntryFactory directoryEntryFactory, global::Common.ActiveDirectoryConfigurationStorage.IWellKnownActiveDirectoryPathsProvider wellKnownActiveDirectoryPathsProvider, object fullMachineName, SubsetNameGetter subsetNameGetter, SubsetUserAccessProvider subsetUserAccessProvider, Func<IConfigurationManager> value, ActiveDirectorySubsetContainersManager activeDirectorySubsetContainersManager)
        {
        }
    }

    public class EdgeSubsetStorageFactory
    {
        public EdgeSubsetStorageFactory(object value1, object value2, object value3, object value4)
        {
        }
    }

    public class GlobalSubsetsActiveDirectoryStorageFactory
    {
        public GlobalSubsetsActiveDirectoryStorageFactory(ActiveDirectoryConfigurationStorageFactoryParameters activeDirectoryConfigurationStorageFactoryParameters)
        {
        }
    }

    public interface IActiveDirectoryConfigurationPartitionResolver
    {
    }

    public interface IActiveDirectoryPartitionResolver : IActiveDirectoryConfigurationPartitionResolver
    {
    }

    public interface IActiveDirectorySubsetsCache
    {
    }

    public interface IDirectoryEntryFactory
    {
    }

    public interface IExplicitStorageFactoryProvider
    {
    }

    public interface IWellKnownActiveDirectoryPathsProvider
    {
    }

    public class IdentifiableSubsetStorageFactory
    {
        public IdentifiableSubsetStorageFactory(ActiveDirectoryConfigurationStorageFactoryParameters activeDirectoryConfigurationStorageFactoryParameters)
        {
        }
    }

    public class OverriddenFileStorageFactory
    {
        public OverriddenFileStorageFactory(object v, SerializableConfigurationStorageFactoryParameters serializableConfigurationStorageFactoryParameters, global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider)
        {
        }

        public object IsSubsetOverridden(object type)
        {
            return default;
        }
    }

    public enum UserRole
    {
        NetworkOperator,
        DomainAdmins,
        EnterpriseAdmins,
        KsnProcessing,
        Security,
        Reports
    }
}

namespace Common.ActiveDirectoryConfigurationStorage
{
    public class DomainUserMemberOfUserRoleChecker
    {
        public DomainUserMemberOfUserRoleChecker(IDirectoryEntryFactory directoryEntryFactory, global::Enterprise.Common.Logging.IComponentLogger componentLogger, object value, IGroupMembersProvider groupMembersProvider, AggregatedRoleSidProvider aggregatedRoleSidProvider)
        {
        }
    }
}

namespace Common.ActiveDirectoryConfigurationStorage
{
    public class ActiveDirectoryBigListSubsetStorageParameters
    {
        public ActiveDirectoryBigListSubsetStorageParameters(global::Common.ActiveDirectoryConfigurationStorage.IDirectoryEntryFactory directoryEntryFactory, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, global::Common.Configuration.BigListStorage.IServiceSideBigListSubsetModifierFactory serviceSideBigListSubsetModifierFactory)
        {
        }
    }

    public class ActiveDirectorySubsetsCache : IActiveDirectorySubsetsCache
    {
        public ActiveDirectorySubsetsCache(IActiveDirectoryChangeTracker activeDirectoryChangeTracker, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
        {
        }
    }

    public class ActiveDirectorySubsetsCacheStub : global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectorySubsetsCache
    {
    }

    public class DirectoryEntryUserAccessSetter
    {
    }

    public class EdgeActiveDirectoryConfigurationPartitionResolver : global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectoryConfigurationPartitionResolver
    {
        public EdgeActiveDirectoryConfigurationPartitionResolver(IDirectoryEntryFactory directoryEntryFactory, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }

    public class ExchangeStoragesSettingsStorageProfiled
    {
        public ExchangeStoragesSettingsStorageProfiled(ExchangeStoragesSettingsStorageBaseParameters exchangeStoragesSettingsStorageBaseParameters, object profileName)
        {
        }
    }

    public class ProfileConsoleSubsetStorageFactoryResolver : global::Enterprise.Configuration.Storage.ISubsetStorageFactory
    {
        private readonly HardcodedSubsetsFactory _hardcodedSubsetsFactory;

        protected ProfileConsoleSubsetStorageFactoryResolver()
        {
        }

        public ProfileConsoleSubsetStorageFactoryResolver(global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider, global::Enterprise.Common.Logging.IComponentLogger emptyComponentLogger, HardcodedSubsetsFactory hardcodedSubsetsFactory, SubsetStorageFactoryGlobalResolverArguments subsetStorageFactoryGlobalResolverArguments)
        {
            _hardcodedSubsetsFactory = hardcodedSubsetsFactory;
        }

        public object FindSubset(System.Type subsetType)
        {
            return _hardcodedSubsetsFactory?.FindSubset(subsetType);
        }
    }

    public class ReadonlyInstanceBasedSubsetStorage<T> : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public ReadonlyInstanceBasedSubsetStorage(IServerInformationSubset serverInformationSubset)
        {
        }
    }

    public class TraitBasedExplicitStorageFactoryProvider : global::Common.ActiveDirectoryConfigurationStorage.IExplicitStorageFactoryProvider
    {
        public TraitBasedExplicitStorageFactoryProvider(ISubsetDescriptionProvider subsetDescriptionProvider, ISubsetStorage[] subsetStorages)
        {
        }

        public TraitBasedExplicitStorageFactoryProvider(global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider, ExchangeStoragesSettingsStorageProfiled exchangeStoragesSettingsStorageProfiled, ExchangeWebServicesSubsetStorage exchangeWebServicesSubsetStorage)
        {
        }
    }

    public class WellKnownActiveDirectoryPathsProvider : global::Common.ActiveDirectoryConfigurationStorage.IWellKnownActiveDirectoryPathsProvider
    {
        public WellKnownActiveDirectoryPathsProvider(IResourceProvider resourceProvider, global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectoryPartitionResolver activeDirectoryPartitionResolver)
        {
        }
    }
}
