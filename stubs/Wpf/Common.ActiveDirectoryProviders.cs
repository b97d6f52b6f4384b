// Stand-in for the maker's Common.ActiveDirectoryProviders (not available here): plain.
using System;
using Common.Logging;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading.TimePollingExecutor;
using Enterprise.Ui.Mmc.Presentation.ActiveDirectory;

namespace Common.ActiveDirectoryProviders
{
    public class ActiveDirectoryGroupMembersProviderCachingDecorator : global::Enterprise.Common.ActiveDirectory.IGroupMembersProvider
    {
        public ActiveDirectoryGroupMembersProviderCachingDecorator(ActiveDirectoryGroupMembersProvider activeDirectoryGroupMembersProvider, TimePollingDelayedJobExecuter timePollingDelayedJobExecuter, TimeSpan timeSpan)
        {
        }
    }

}
