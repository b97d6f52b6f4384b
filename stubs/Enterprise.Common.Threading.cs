// Stand-in for the maker's Enterprise.Common.Threading (not available here): a small working replacement; the job executer runs the job on the thread pool; the read-write guard runs a guarded action alone.
using Common.Logging;
using Enterprise.Common.Logging;

namespace Enterprise.Common.Threading
{
    using System;
    using System.Threading.Tasks;

    public interface IBlockingQueue<T>
    {
    }

    public class BlockingQueue<T> : IBlockingQueue<T>
    {
        public static BlockingQueue<T> CreateMaximumOneElementQueue()
        {
            return new BlockingQueue<T>();
        }
    }

    public static class CurrentSynchronizationContext
    {
        public static ISynchronizationContext GetLoggingCurrentSynchronizationContext(IComponentLogger<ConsoleLogEvents> componentLogger)
        {
            return new CurrentThreadContext();
        }

        private sealed class CurrentThreadContext : ISynchronizationContext
        {
        }
    }

    public enum JobExecuterCleanupBehaviour
    {
        StopWhenJobThrowsException,
        ExecuteAllJobs,
        All,
        Clear,
        ExecuteAll,
        LastOnce
    }

    public class ExecutionContextAwareSyncronizationContext : ISynchronizationContext
    {
        public ExecutionContextAwareSyncronizationContext(object value, object v)
        {
        }
    }

    public class EmptyQueue<T>
    {
    }

    public interface ISynchronizationContext
    {
    }

    public interface IJobExecuter
    {
        void Add(Action job);
        void Execute(Action job);
    }

    public sealed class JobExecuter : IJobExecuter
    {
        public void Execute(Action job)
        {
            Task.Run(job);
        }

        public void Add(Action job)
        {
            Task.Run(job);
        }
    }
}

namespace Enterprise.Common.Threading
{
    using System;

    public interface ICancelableDelayedJob
    {
        void Cancel();
    }

    public interface IDelayedJobExecuter
    {
        ICancelableDelayedJob StartPeriodicJobNow(TimeSpan period, Action job);
    }

    public interface IReadWriteGuard
    {
        void ExecuteGuarded(Action action);
    }

    /// <summary>Runs each guarded action alone.</summary>
    public sealed class ReadWriteGuard : IReadWriteGuard
    {
        private readonly System.Threading.ReaderWriterLockSlim _lock = new System.Threading.ReaderWriterLockSlim(System.Threading.LockRecursionPolicy.SupportsRecursion);

        public void ExecuteGuarded(Action action)
        {
            _lock.EnterWriteLock();
            try
            {
                action();
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }
    }
}

namespace Enterprise.Common.Threading
{
    public class CurrentProcessThreadsLogger
    {
        public CurrentProcessThreadsLogger(global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
        }
    }

    public class NotSynchronizingGuard : global::Enterprise.Common.Threading.IReadWriteGuard, global::Enterprise.Configuration.IGuard
    {
        public void ExecuteGuarded(System.Action action)
        {
            action();
        }
    }
}

namespace Enterprise.Common.Threading
{
    public static class ThreadPoolConfigurer
    {
        public static void DecreaseMaximumThreads(int v)
        {
        }
    }
}

namespace Enterprise.Common.Threading
{
    public class QueuedJobExecuterFactory
    {
        public QueuedJobExecuterFactory(IJobExecuter jobExecuter)
        {
        }
    }
}
