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

namespace Common.ActiveDirectoryProviders
{
    public class ActiveDirectoryDagClusterWatcher
    {
    }

    public class AggregatedRoleSidProvider
    {
    }

    public class DirectoryEntryFactoryWithDcRediscovery
    {
    }

    public class DomainUserMemberOfUserRoleCheckerWithEdgeMode
    {
    }

    public interface IRoleSidProvider
    {
    }

    public class MailboxClusteringModeSubsetProvider
    {
    }

    public class RenviliaDiagnosticsSubsetProvider
    {
    }

    public class ServerProfileRoleSidProviderFactory
    {
    }
}
