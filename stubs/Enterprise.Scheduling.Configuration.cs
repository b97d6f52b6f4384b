// Stand-in for the maker's Enterprise.Scheduling.Configuration (not available here): plain; a schedule provider hands out the task schedules it was given.
using Enterprise.Common;
using Enterprise.Scheduling.Managing.TaskFactories;

namespace Enterprise.Scheduling.Configuration
{
    public class ScheduleProvider : global::Enterprise.Common.Scheduling.IScheduleProvider
    {
        public ScheduleProvider(ICurrentTimeProvider currentTimeProvider, TaskSchedule[] taskSchedules)
        {
            TaskSchedules = taskSchedules;
        }

        public System.Collections.Generic.IEnumerable<TaskSchedule> TaskSchedules { get; }
    }
}
