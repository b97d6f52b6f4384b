// Stand-in for the maker's Statistics.Dashboard (not available here): plain.
namespace Statistics.Dashboard
{
    public class DashboardStatisticsReportModelParameters
    {
    }
}
