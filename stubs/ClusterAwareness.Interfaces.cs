// Stand-in for the maker's ClusterAwareness.Interfaces (not available here): plain.
namespace ClusterAwareness.Interfaces
{
    public interface IExchangeClusterStatusProvider
    {
    }
}

namespace ClusterAwareness.Interfaces
{
    public class ExecutionContextAwareInterceptor
    {
    }

    public enum ExecutionCycleOnDefinedIntervalEvents
    {
    }

    public class ExecutionCycleOnDefinedIntervalTrigger
    {
    }

    public class InterceptorSpecificInformationProvider
    {
    }

    public class IntervalOrEventTrigger
    {
    }
}
