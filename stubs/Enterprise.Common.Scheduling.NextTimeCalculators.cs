// Stand-in for the maker's Enterprise.Common.Scheduling.NextTimeCalculators (not available here): plain.
namespace Enterprise.Common.Scheduling.NextTimeCalculators
{
    public interface INextTimeCalculator
    {
    }
}
