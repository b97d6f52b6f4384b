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

namespace Enterprise.Common.Threading.TimePollingExecutor
{
    public class DelegatingJobExecuterFactory
    {
    }

    public class ExceptionHandlingJobExecuter
    {
    }

    public class ExecutionContextAwareDelayedJobExecutorWrapper
    {
    }

    public class IdleTime
    {
    }

    public class InsideTransationProhibitingTimeoutingExecuterDecorator
    {
    }

    public class OrderedJobExecuterFactory
    {
    }

    public class TimeoutingExecuter
    {
    }

    public class UnorderedJobExecuterFactory
    {
    }
}
