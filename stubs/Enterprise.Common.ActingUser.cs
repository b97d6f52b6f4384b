// Stand-in for the maker's Enterprise.Common.ActingUser (not available here): plain.
using Common.ActiveDirectory;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Localizing;

namespace Enterprise.Common.ActingUser
{
    public static class ActingUserDisplayNameProvider
    {
        public static IUserDisplayNameProvider CreateClientSideUserDisplayNameProvider(DirectoryEntryFactory directoryEntryFactory, ActiveDirectoryPartitionResolver activeDirectoryPartitionResolver, IResourceProvider resourceProvider)
        {
            return new UserDisplayNameProvider();
        }

        private sealed class UserDisplayNameProvider : IUserDisplayNameProvider
        {
            public string GetInvokingUserDisplayName()
            {
                return default;
            }
        }
    }

    public interface IDomainUserMemberOfUserRoleChecker
    {
    }
}

namespace Enterprise.Common.ActingUser
{
    public interface IUserDisplayNameProvider
    {
        string GetInvokingUserDisplayName();
    }
}
