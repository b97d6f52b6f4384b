// Stand-in for the maker's Enterprise.Statistics.DataAccessLayer (not available here): plain.
namespace Enterprise.Statistics.DataAccessLayer
{
    public class StatisticsDataCleaner
    {
    }

    public class StatisticsDataLoader
    {
    }

    public class StatisticsDataSaver
    {
    }
}
