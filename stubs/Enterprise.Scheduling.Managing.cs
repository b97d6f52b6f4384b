// Stand-in for the maker's Enterprise.Scheduling.Managing (not available here): plain.
using Enterprise.Configuration.Subsets.Updates;

namespace Enterprise.Scheduling.Managing
{
    public class TaskRunningResult
    {
    }
}

namespace Enterprise.Scheduling.Managing
{
    public class NothingDoingTransactionManager : global::Enterprise.Updater.Tasks.UpdaterTransactions.IUpdaterTransactionManager
    {
        public void RollbackUncompletedTransaction(UpdateResultCode updateTransactionFailure)
        {
        }
    }
}
