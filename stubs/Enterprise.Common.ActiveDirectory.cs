// Stand-in for the maker's Enterprise.Common.ActiveDirectory (not available here): plain.
using Common.ActiveDirectory;
using Common.ActiveDirectoryProviders;

namespace Enterprise.Common.ActiveDirectory
{
    public enum ActiveDirectoryLoggerEventType
    {
        ComponentLoadError,
        SettingsExportToStorageError,
        GroupPoliciesSchemaExtensionError,
        SettingsLoadingError
    }
}

namespace Enterprise.Common.ActiveDirectory
{
    public interface IGroupMembersProvider
    {
    }
}

namespace Enterprise.Common.ActiveDirectory
{
    public class DirectoryEntryFactory : global::Common.ActiveDirectoryConfigurationStorage.IDirectoryEntryFactory
    {
        public DirectoryEntryFactory(global::Enterprise.Common.Logging.IComponentLogger componentLogger, LdapDcResolverWithAdamSupport ldapDcResolverWithAdamSupport, bool v)
        {
        }
    }
}

namespace Enterprise.Common.ActiveDirectory
{
    public class ActiveDirectoryGroupMembersProvider : global::Enterprise.Common.ActiveDirectory.IGroupMembersProvider
    {
        public ActiveDirectoryGroupMembersProvider(ActiveDirectoryGroupMembersDataProvider activeDirectoryGroupMembersDataProvider)
        {
        }
    }
}
