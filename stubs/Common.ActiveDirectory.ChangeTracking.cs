// Stand-in for the maker's Common.ActiveDirectory.ChangeTracking (not available here): plain.
using System;
using Common.ActiveDirectoryConfigurationStorage;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;

namespace Common.ActiveDirectory.ChangeTracking
{
    public class ActiveDirectoryChangeTracker : global::Common.ActiveDirectory.ChangeTracking.IActiveDirectoryChangeTracker
    {
        public ActiveDirectoryChangeTracker(IDirectoryEntryFactory directoryEntryFactory, LdapDcResolverWithAdamSupport ldapDcResolverWithAdamSupport, object value, IDelayedJobExecuter delayedJobExecuter, global::Common.ActiveDirectoryConfigurationStorage.IWellKnownActiveDirectoryPathsProvider wellKnownActiveDirectoryPathsProvider, TimeSpan timeSpan1, ISupportInformationLogger supportInformationLogger, TimeSpan timeSpan2, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }

    public enum ActiveDirectoryChangeTrackerEvents
    {
    }

    public class ActiveDirectoryChangeTrackerStub : IActiveDirectoryChangeTracker
    {
        public ActiveDirectoryChangeTrackerStub(object value, IDelayedJobExecuter delayedJobExecuter, TimeSpan timeSpan, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }

    public interface IActiveDirectoryChangeTracker
    {
    }
}
