// Stand-in for the maker's Common.Dashboard (not available here): plain.
namespace Common.Dashboard
{
    public interface IContentReputationStatisticsProvider
    {
    }
}
