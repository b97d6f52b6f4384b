// Stand-in for the maker's Enterprise.Common.ActiveDirectory (not available here): plain.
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
    public class DirectoryEntryFactory
    {
    }
}

namespace Enterprise.Common.ActiveDirectory
{
    public class ActiveDirectoryGroupMembersProvider
    {
    }
}
