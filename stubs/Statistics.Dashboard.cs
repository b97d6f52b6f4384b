// Stand-in for the maker's Statistics.Dashboard (not available here): plain.
namespace Statistics.Dashboard
{
    public class DashboardStatisticsReportModelParameters
    {
    }
}

namespace Statistics.Dashboard
{
    public class DashboardDataBuilder
    {
    }

    public class DashboardDataProviderDaemon
    {
    }

    public enum DashboardDateProviderEvents
    {
    }
}
