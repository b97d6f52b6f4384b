// Stand-in for the maker's Common.ActiveDirectoryProviders (not available here): plain.
using System;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Threading.TimePollingExecutor;

namespace Common.ActiveDirectoryProviders
{
    public class ActiveDirectoryGroupMembersProviderCachingDecorator : global::Enterprise.Common.ActiveDirectory.IGroupMembersProvider
    {
        public ActiveDirectoryGroupMembersProviderCachingDecorator(ActiveDirectoryGroupMembersProvider activeDirectoryGroupMembersProvider, TimePollingDelayedJobExecuter timePollingDelayedJobExecuter, TimeSpan timeSpan)
        {
        }
    }

}
