// Stand-in for the maker's Common.ActiveDirectoryConfigurationStorage (not available here): plain.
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
    }

    public class ActiveDirectorySubsetContainersManager
    {
    }

    public class ClusteredSubsetsActiveDirectoryStorageFactory
    {
    }

    public class CommonActiveDirectoryStorageParameters
    {
    }

    public class EdgeSubsetStorageFactory
    {
    }

    public class GlobalSubsetsActiveDirectoryStorageFactory
    {
    }

    public interface IActiveDirectoryConfigurationPartitionResolver
    {
    }

    public interface IActiveDirectoryPartitionResolver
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
    }

    public class OverriddenFileStorageFactory
    {
    }

    public class UserRole
    {
    }
}

namespace Common.ActiveDirectoryConfigurationStorage
{
    public class DomainUserMemberOfUserRoleChecker
    {
    }
}

namespace Common.ActiveDirectoryConfigurationStorage
{
    public class ActiveDirectoryBigListSubsetStorageParameters
    {
    }

    public class ActiveDirectorySubsetsCache
    {
    }

    public class ActiveDirectorySubsetsCacheStub
    {
    }

    public class DirectoryEntryUserAccessSetter
    {
    }

    public class EdgeActiveDirectoryConfigurationPartitionResolver
    {
    }

    public class ExchangeStoragesSettingsStorageProfiled
    {
    }

    public class ProfileConsoleSubsetStorageFactoryResolver
    {
    }

    public class ReadonlyInstanceBasedSubsetStorage<T>
    {
    }

    public class TraitBasedExplicitStorageFactoryProvider
    {
    }

    public class WellKnownActiveDirectoryPathsProvider
    {
    }
}
