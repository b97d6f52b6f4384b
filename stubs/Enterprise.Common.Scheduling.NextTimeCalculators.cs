// Stand-in for the maker's Enterprise.Common.Scheduling.NextTimeCalculators (not available here): plain.
using Enterprise.Scheduling;

namespace Enterprise.Common.Scheduling.NextTimeCalculators
{
    public interface INextTimeCalculator
    {
    }
}

namespace Enterprise.Common.Scheduling.NextTimeCalculators
{
    public class DaysOfWeekScheduleNextTimeCalculator : global::Enterprise.Common.Scheduling.NextTimeCalculators.INextTimeCalculator
    {
        public DaysOfWeekScheduleNextTimeCalculator(DayOfWeekSchedule dayOfWeekSchedule, ICurrentTimeProvider currentTimeProvider)
        {
        }
    }

    public class NeverRunNextTimeCalculator : global::Enterprise.Common.Scheduling.NextTimeCalculators.INextTimeCalculator
    {
    }

    public class PeriodicalScheduleNextTimeCalculator : global::Enterprise.Common.Scheduling.NextTimeCalculators.INextTimeCalculator
    {
        public PeriodicalScheduleNextTimeCalculator(PeriodicalSchedule periodicalSchedule, ICurrentTimeProvider currentTimeProvider)
        {
        }
    }
}
