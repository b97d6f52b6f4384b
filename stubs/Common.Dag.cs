// Stand-in for the maker's Common.Dag (not available here): plain.
using System;
using Enterprise.Common.Threading;

namespace Common.Dag
{
    public interface IDagClusterWatcher
    {
    }
}

namespace Common.Dag
{
    public class DagClusterWatcher : global::Common.Dag.IDagClusterWatcher
    {
        public DagClusterWatcher(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IDagClusterWatcher dagClusterWatcher, IDelayedJobExecuter delayedJobExecuter, TimeSpan timeSpan)
        {
        }
    }

    public class DagClusterWatcherStub : global::Common.Dag.IDagClusterWatcher
    {
    }
}
