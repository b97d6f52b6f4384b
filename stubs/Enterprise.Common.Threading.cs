// Stand-in for the maker's Enterprise.Common.Threading (not available here): a small working replacement; the job executer runs the job on the thread pool.
namespace Enterprise.Common.Threading
{
    using System;
    using System.Threading.Tasks;

    public interface IJobExecuter
    {
        void Execute(Action job);
    }

    public sealed class JobExecuter : IJobExecuter
    {
        public void Execute(Action job)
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
}
