// Stand-in for the maker's Watchdog.Implementation.Scheduling (not available here): plain.
using Enterprise.Common;

namespace Watchdog.Implementation.Scheduling
{
    public sealed class AntispamUpdaterScheduleProvider : global::Enterprise.Common.Scheduling.IScheduleProvider
    {
        public AntispamUpdaterScheduleProvider(ICurrentTimeProvider currentTimeProvider)
        {
        }

        public string UpdaterId { get; set; }
        public object AntispamUpdaterTaskSubset { get; set; }
    }
}
