// Stand-in for the maker's ClusterAwareness.Interfaces (not available here): plain.
using System;
using Enterprise.Common.Logging.ExecutionContext;
using Enterprise.Configuration;

namespace ClusterAwareness.Interfaces
{
    public interface IExchangeClusterStatusProvider
    {
    }
}

namespace ClusterAwareness.Interfaces
{
    public class ExecutionContextAwareInterceptor : global::Enterprise.Logging.IMethodInterceptor
    {
        public ExecutionContextAwareInterceptor(Func<object> value, ExecutionContextNameGenerator executionContextNameGenerator, object v)
        {
        }
    }

    public class ExecutionCycleOnDefinedIntervalEvents
    {
        public System.Enum EventIdGettingInvalid { get; set; }

        public System.Enum EventIdRestoringValid { get; set; }
    }

    public class ExecutionCycleOnDefinedIntervalTrigger
    {
        public ExecutionCycleOnDefinedIntervalTrigger(IntervalOrEventTrigger intervalOrEventTrigger, Action visibleIntervalInvalidChangedHandler, Action visibleIntervalValidBackChangedHandler)
        {
        }

        public ExecutionCycleOnDefinedIntervalTrigger(TimeSpan interval, Action visibleIntervalInvalidChangedHandler, Action visibleIntervalValidBackChangedHandler)
        {
        }

        public ExecutionCycleOnDefinedIntervalTrigger(IntervalOrEventTrigger intervalOrEventTrigger, TimeSpan defaultExecuteInterval, ExecutionCycleOnDefinedIntervalEvents events, Action visibleIntervalInvalidChangedHandler, Action visibleIntervalValidBackChangedHandler)
        {
        }
    }

    public class InterceptorSpecificInformationProvider : global::Enterprise.Notifications.Providers.IInterceptorSpecificInformationProvider
    {
        public InterceptorSpecificInformationProvider(IConfigurationManager configurationManager)
        {
        }
    }

    public class IntervalOrEventTrigger
    {
        public IntervalOrEventTrigger(TimeSpan timeSpan, object v)
        {
        }
    }
}
