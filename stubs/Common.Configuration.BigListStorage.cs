// Stand-in for the maker's Common.Configuration.BigListStorage (not available here): plain.
using Common.ActiveDirectoryConfigurationStorage;
using Common.Configuration.SubsetsInformation;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Configuration.Storage;

namespace Common.Configuration.BigListStorage
{
    public class BigListStorageChooser
    {
        public BigListStorageChooser(global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectoryPartitionResolver activeDirectoryPartitionResolver, IServerProfileStatusProvider profileStatusProvider, global::ClusterAwareness.Interfaces.IExchangeClusterStatusProvider notClusteredExchangeClusterStatusProvider, object exchangeServerIdentityProviderStub, global::Common.ActiveDirectoryConfigurationStorage.IWellKnownActiveDirectoryPathsProvider wellKnownActiveDirectoryPathsProvider, global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider, bool v1, bool v2)
        {
        }
    }

    public class BigListSubsetStorageFactory
    {
        public BigListSubsetStorageFactory(global::Enterprise.Configuration.SubsetTraits.ISubsetDescriptionProvider subsetDescriptionProvider, ActiveDirectoryBigListSubsetStorageParameters activeDirectoryBigListSubsetStorageParameters, BigListStorageChooser bigListStorageChooser, TraitBasedFileStorageFactory traitBasedFileStorageFactory, global::Enterprise.Configuration.Storage.IXmlSubsetSerializerProvider xmlSubsetSerializerProvider, global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectorySubsetsCache activeDirectorySubsetsCacheStub)
        {
        }
    }

    public class GlobalListFileStorageFactory
    {
        public GlobalListFileStorageFactory(TraitBasedFileStorageFactory traitBasedFileStorageFactory, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, object fullMachineName)
        {
        }
    }

    public class GlobalListStorageFactory
    {
        public GlobalListStorageFactory(ActiveDirectoryConfigurationStorageFactoryParameters activeDirectoryConfigurationStorageFactoryParameters, IdentifiableSubsetStorageFactory identifiableSubsetStorageFactory)
        {
        }
    }

    public interface ITransportBigListSubsetModifier
    {
    }

    public class ServiceSideBigListSubsetModifierFactory : global::Common.Configuration.BigListStorage.IServiceSideBigListSubsetModifierFactory
    {
        public ServiceSideBigListSubsetModifierFactory(global::Common.ActiveDirectoryConfigurationStorage.IDirectoryEntryFactory directoryEntryFactory, global::Enterprise.Configuration.Storage.IXmlSubsetSerializerProvider xmlSubsetSerializerProvider, TraitBasedFileStorageFactory traitBasedFileStorageFactory, SubsetUserAccessProvider subsetUserAccessProvider, BigListStorageChooser bigListStorageChooser, ActiveDirectorySubsetContainersManager activeDirectorySubsetContainersManager, global::Common.Configuration.SubsetsInformation.IDefaultSubsetProvider defaultSubsetProvider, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser subsetUpdatingNotifier, object currentWindowsIdentityAuditDataProvider, global::Common.ActiveDirectoryConfigurationStorage.IActiveDirectorySubsetsCache activeDirectorySubsetsCacheStub)
        {
        }
    }
}

namespace Common.Configuration.BigListStorage
{
    public interface IClientSideBigListSubsetModifierFactory
    {
        object Create<T1, T2>();
    }

    public class ClientSideBigListSubsetModifierFactory : IClientSideBigListSubsetModifierFactory
    {
        public ClientSideBigListSubsetModifierFactory(ITransportBigListSubsetModifier transportBigListSubsetModifier, global::Enterprise.Common.XmlSerialization.IXmlSerializerProvider xmlSerializerProvider, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
        {
        }

        public object Create<T1, T2>()
        {
            return default;
        }
    }

    public interface IServiceSideBigListSubsetModifierFactory
    {
    }
}

namespace Common.Configuration.BigListStorage
{
    public class LoggingTransportBigListSubsetModifierWrapper : global::Common.Configuration.BigListStorage.ITransportBigListSubsetModifier
    {
        public LoggingTransportBigListSubsetModifierWrapper(TransportBigListSubsetModifierAdapter transportBigListSubsetModifierAdapter, object value)
        {
        }
    }

    public class ProfileListSubsetStorageFactory
    {
        public ProfileListSubsetStorageFactory(GlobalSubsetsActiveDirectoryStorageFactory globalSubsetsActiveDirectoryStorageFactory, IProfilesRoleManager profilesRoleManager, global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
        }
    }

    public class TransportBigListSubsetModifierAdapter
    {
        public TransportBigListSubsetModifierAdapter(object value1, object value2, object value3, object value4)
        {
        }
    }
}
