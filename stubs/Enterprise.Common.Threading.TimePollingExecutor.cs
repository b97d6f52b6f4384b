// Stand-in for the maker's Enterprise.Common.Threading.TimePollingExecutor (not available here): plain, but for the delayed job executers, which hand on to the timer-driven one.
using System;
using Enterprise.Common.Scheduling;
using Enterprise.Configuration;
using Enterprise.Logging;

namespace Enterprise.Common.Threading.TimePollingExecutor
{
    public interface ITimeoutingExecuter
    {
    }

    public class SynchronizableJobExecuterFactory
    {
        public SynchronizableJobExecuterFactory(CurrentProcessThreadsLogger currentProcessThreadsLogger)
        {
        }

        public IJobExecuter CreateSynchronizableJobExecuterDecorator(object v)
        {
            return (IJobExecuter)v;
        }
    }

    public class TimePollingDelayedJobExecuter : global::Enterprise.Common.Threading.IDelayedJobExecuter
    {
        private readonly DelayedJobExecuter _delayedJobExecuter;

        public TimePollingDelayedJobExecuter(DelayedJobExecuter delayedJobExecuter, TimeSpan timeSpan, ICurrentTimeProvider currentTimeProvider)
        {
            _delayedJobExecuter = delayedJobExecuter;
        }

        public ICancelableDelayedJob StartPeriodicJobNow(TimeSpan period, Action job)
        {
            return _delayedJobExecuter.StartPeriodicJobNow(period, job);
        }
    }
}

namespace Enterprise.Common.Threading.TimePollingExecutor
{
    public class DelegatingJobExecuterFactory
    {
        public IJobExecuter GetOrCreateDescribedExecuter(JobExecuteQueue jobExecuteQueue, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, string v)
        {
            return new JobExecuter();
        }
    }

    /// <summary>Hands each job to the executer it wraps and keeps a failing job from stopping it.</summary>
    public class ExceptionHandlingJobExecuter : global::Enterprise.Common.Threading.IJobExecuter
    {
        private readonly IJobExecuter _executer;

        public ExceptionHandlingJobExecuter(IJobExecuter executer, BackgroundTaskJobExceptionHandlingStrategy jobExceptionHandler)
        {
            _executer = executer;
        }

        public void Add(Action job)
        {
            _executer.Add(() =>
            {
                try
                {
                    job();
                }
                catch (Exception)
                {
                }
            });
        }

        public void Execute(Action job)
        {
            Add(job);
        }
    }

    public class ExecutionContextAwareDelayedJobExecutorWrapper : global::Enterprise.Common.Threading.IDelayedJobExecuter
    {
        private readonly global::Enterprise.Common.Threading.IDelayedJobExecuter _delayedJobExecuter;

        public ExecutionContextAwareDelayedJobExecutorWrapper(global::Enterprise.Common.Threading.IDelayedJobExecuter timePollingDelayedJobExecuter, object v1, object v2)
        {
            _delayedJobExecuter = timePollingDelayedJobExecuter;
        }

        public ICancelableDelayedJob StartPeriodicJobNow(TimeSpan period, Action job)
        {
            return _delayedJobExecuter.StartPeriodicJobNow(period, job);
        }
    }

    public class IdleTime
    {
    }

    public class InsideTransationProhibitingTimeoutingExecuterDecorator : global::Enterprise.Common.Threading.TimePollingExecutor.ITimeoutingExecuter
    {
        public InsideTransationProhibitingTimeoutingExecuterDecorator(TimeoutingExecuter timeoutingExecuter)
        {
        }
    }

    public class OrderedJobExecuterFactory
    {
        public OrderedJobExecuterFactory(JobExecuterCleanupBehaviour executeAllJobs)
        {
        }
    }

    public class TimeoutingExecuter
    {
        public TimeoutingExecuter(IJobExecuter jobExecuter, ICurrentTimeProvider currentTimeProvider)
        {
        }
    }

    public class UnorderedJobExecuterFactory
    {
        public IJobExecuter CreateJobExecuter(BackgroundTaskJobExceptionHandlingStrategy backgroundTaskJobExceptionHandlingStrategy, global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
            return new JobExecuter();
        }
    }
}

namespace Enterprise.Common.Threading.TimePollingExecutor
{

    public static class ProhibitExecutionInSynchronizationContextAspect
    {
        public static IMethodInterceptor CreateAspectForRemoteServicesCalls(object arg)
        {
            return default;
        }
    }
}
