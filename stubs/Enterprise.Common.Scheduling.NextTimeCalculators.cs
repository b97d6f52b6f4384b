// Stand-in for the maker's Enterprise.Common.Scheduling.NextTimeCalculators (not available here): a small working replacement; each calculator gives the next time its schedule names.
using System;
using Enterprise.Scheduling;

namespace Enterprise.Common.Scheduling.NextTimeCalculators
{
    public interface INextTimeCalculator
    {
        DateTime GetNextTime(DateTime from);
    }
}

namespace Enterprise.Common.Scheduling.NextTimeCalculators
{
    public class DaysOfWeekScheduleNextTimeCalculator : global::Enterprise.Common.Scheduling.NextTimeCalculators.INextTimeCalculator
    {
        private readonly DayOfWeekSchedule _dayOfWeekSchedule;

        public DaysOfWeekScheduleNextTimeCalculator(DayOfWeekSchedule dayOfWeekSchedule, ICurrentTimeProvider currentTimeProvider)
        {
            _dayOfWeekSchedule = dayOfWeekSchedule;
        }

        public DateTime GetNextTime(DateTime from)
        {
            var today = from.Date + _dayOfWeekSchedule.TimeOfDay;
            return today > from ? today : today.AddDays(1);
        }
    }

    public class NeverRunNextTimeCalculator : global::Enterprise.Common.Scheduling.NextTimeCalculators.INextTimeCalculator
    {
        public DateTime GetNextTime(DateTime from)
        {
            return DateTime.MaxValue;
        }
    }

    public class PeriodicalScheduleNextTimeCalculator : global::Enterprise.Common.Scheduling.NextTimeCalculators.INextTimeCalculator
    {
        private readonly PeriodicalSchedule _periodicalSchedule;

        public PeriodicalScheduleNextTimeCalculator(PeriodicalSchedule periodicalSchedule, ICurrentTimeProvider currentTimeProvider)
        {
            _periodicalSchedule = periodicalSchedule;
        }

        public DateTime GetNextTime(DateTime from)
        {
            return from + _periodicalSchedule.Period;
        }
    }
}
