// Stand-in for the maker's Enterprise.Common.Scheduling (not available here): a small working replacement; the delayed job executer runs a periodic job on a timer; a schedule provider has no task schedules unless it says otherwise.
namespace Enterprise.Common.Scheduling
{
    using System;
    using System.Threading;
    using Enterprise.Common.Threading;

    public interface IScheduleProvider
    {
        System.Collections.Generic.IEnumerable<global::Enterprise.Scheduling.Managing.TaskFactories.TaskSchedule> TaskSchedules => System.Linq.Enumerable.Empty<global::Enterprise.Scheduling.Managing.TaskFactories.TaskSchedule>();
    }

    public sealed class DelayedJobExecuter : IDelayedJobExecuter
    {
        private readonly IJobExecuter _jobExecuter;

        public DelayedJobExecuter(IJobExecuter jobExecuter)
        {
            _jobExecuter = jobExecuter;
        }

        public ICancelableDelayedJob StartPeriodicJobNow(TimeSpan period, Action job)
        {
            return new TimerJob(new Timer(state => _jobExecuter.Execute(job), null, TimeSpan.Zero, period));
        }

        private sealed class TimerJob : ICancelableDelayedJob
        {
            private readonly Timer _timer;

            public TimerJob(Timer timer)
            {
                _timer = timer;
            }

            public void Cancel()
            {
                _timer.Dispose();
            }
        }
    }
}

namespace Enterprise.Common.Scheduling
{
    public class AntivirusUpdaterScheduleProvider : global::Enterprise.Common.Scheduling.IScheduleProvider
    {
        public AntivirusUpdaterScheduleProvider(ICurrentTimeProvider currentTimeProvider)
        {
        }

        public string UpdaterId { get; set; }
        public object AntivirusUpdaterTaskSubset { get; set; }
    }
}
