// Stand-in for the maker's Common.Statistics (not available here): plain.
namespace Common.Statistics
{
    public class AntivirusStatisticsElementSource
    {
    }

    public class ComponentStatisticsFetcherParameters
    {
    }

    public interface IAggregatedStatisticsFetcher
    {
    }
}

namespace Common.Statistics
{
    public interface IReportGenerationTaskRunner
    {
    }

    public interface IReportBrowser
    {
    }
}

namespace Common.Statistics
{
    public class StatisticsWriter
    {
    }
}
