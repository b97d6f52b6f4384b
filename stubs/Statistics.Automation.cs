// Stand-in for the maker's Statistics.Automation (not available here): plain.
namespace Statistics.Automation
{
    public interface IServerReportStatisticsDataLoader
    {
    }
}
