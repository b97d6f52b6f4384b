// Stand-in for the maker's Enterprise.Common.Threading.TimePollingExecutor (not available here): plain.
namespace Enterprise.Common.Threading.TimePollingExecutor
{
    public interface ITimeoutingExecuter
    {
    }

    public class SynchronizableJobExecuterFactory
    {
    }

    public class TimePollingDelayedJobExecuter
    {
    }
}
