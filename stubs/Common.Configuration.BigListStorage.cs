// Stand-in for the maker's Common.Configuration.BigListStorage (not available here): plain.
using ClusterAwareness;
using Common.ActiveDirectory;
using Common.ActiveDirectoryConfigurationStorage;
using Common.Configuration.SubsetsInformation;
using Common.Logging;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Logging;
using Enterprise.Configuration;
using Enterprise.Configuration.Storage;
using Enterprise.Configuration.UpdateNotifications;

namespace Common.Configuration.BigListStorage
{
    public class BigListStorageChooser
    {
        public BigListStorageChooser(ActiveDirectoryPartitionResolver activeDirectoryPartitionResolver, IServerProfileStatusProvider profileStatusProvider, NotClusteredExchangeClusterStatusProvider notClusteredExchangeClusterStatusProvider, ExchangeServerIdentityProviderStub exchangeServerIdentityProviderStub, WellKnownActiveDirectoryPathsProvider wellKnownActiveDirectoryPathsProvider, SubsetDescriptionProvider subsetDescriptionProvider, bool v1, bool v2)
        {
        }
    }

    public class BigListSubsetStorageFactory
    {
        public BigListSubsetStorageFactory(SubsetDescriptionProvider subsetDescriptionProvider, ActiveDirectoryBigListSubsetStorageParameters activeDirectoryBigListSubsetStorageParameters, BigListStorageChooser bigListStorageChooser, TraitBasedFileStorageFactory traitBasedFileStorageFactory, XmlSubsetSerializerProvider xmlSubsetSerializerProvider, ActiveDirectorySubsetsCacheStub activeDirectorySubsetsCacheStub)
        {
        }
    }

    public class GlobalListFileStorageFactory
    {
        public GlobalListFileStorageFactory(TraitBasedFileStorageFactory traitBasedFileStorageFactory, SubsetTypeManager subsetTypeManager, object fullMachineName)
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

    public class ServiceSideBigListSubsetModifierFactory
    {
        public ServiceSideBigListSubsetModifierFactory(DirectoryEntryFactory directoryEntryFactory, XmlSubsetSerializerProvider xmlSubsetSerializerProvider, TraitBasedFileStorageFactory traitBasedFileStorageFactory, SubsetUserAccessProvider subsetUserAccessProvider, BigListStorageChooser bigListStorageChooser, ActiveDirectorySubsetContainersManager activeDirectorySubsetContainersManager, RenviliaDefaultSubsetProvider renviliaDefaultSubsetProvider, SubsetUpdatingNotifier subsetUpdatingNotifier, CurrentWindowsIdentityAuditDataProvider currentWindowsIdentityAuditDataProvider, ActiveDirectorySubsetsCacheStub activeDirectorySubsetsCacheStub)
        {
        }
    }
}

namespace Common.Configuration.BigListStorage
{
    public interface IClientSideBigListSubsetModifierFactory
    {
    }

    public interface IServiceSideBigListSubsetModifierFactory
    {
    }
}

namespace Common.Configuration.BigListStorage
{
    public class LoggingTransportBigListSubsetModifierWrapper
    {
        public LoggingTransportBigListSubsetModifierWrapper(TransportBigListSubsetModifierAdapter transportBigListSubsetModifierAdapter, object value)
        {
        }
    }

    public class ProfileListSubsetStorageFactory
    {
        public ProfileListSubsetStorageFactory(GlobalSubsetsActiveDirectoryStorageFactory globalSubsetsActiveDirectoryStorageFactory, IProfilesRoleManager profilesRoleManager, IComponentLogger<ConsoleLogEvents> componentLogger)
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
