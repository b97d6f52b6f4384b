// Stand-in for the maker's Enterprise.Common.Scheduling.NextTimeCalculators (not available here): plain.
namespace Enterprise.Common.Scheduling.NextTimeCalculators
{
    public interface INextTimeCalculator
    {
    }
}

namespace Enterprise.Common.Scheduling.NextTimeCalculators
{
    public class DaysOfWeekScheduleNextTimeCalculator
    {
    }

    public class NeverRunNextTimeCalculator
    {
    }

    public class PeriodicalScheduleNextTimeCalculator
    {
    }
}
