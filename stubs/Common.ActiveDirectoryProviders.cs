// Stand-in for the maker's Common.ActiveDirectoryProviders (not available here): plain.
namespace Common.ActiveDirectoryProviders
{
    public class ActiveDirectoryGroupMembersDataProvider
    {
    }

    public class ActiveDirectoryMemberEmailsProvider
    {
    }

    public class ProfileCentralizationSubsetProvider
    {
    }

    public class RenviliaActiveDirectoryGroupMembersProvider
    {
    }

    public class ServerProfileStatusProvider
    {
    }
}
