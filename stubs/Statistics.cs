// Stand-in for the maker's Statistics (not available here): plain.
namespace Statistics
{
    public class AggregatedStatisticsFetcher
    {
    }

    public class AntiphishingStatistics
    {
    }

    public class AntispamStatistics
    {
    }

    public class AntispamStatisticsFetcher
    {
    }

    public class AntivirusStatistics
    {
    }

    public class AntivirusStatisticsFetcher
    {
    }

    public class AttachmentFilteringStatistics
    {
    }

    public class BackgroundScanningStatistics
    {
    }

    public class CyclingDeadlinedDaemon
    {
    }

    public class FailureStatisticsFilter
    {
    }

    public interface IExchangeServerRawStatistics
    {
    }

    public interface IOrderedLoaderController<T>
    {
    }

    public class Job
    {
    }

    public class LimitedQueue<T>
    {
    }

    public class NextTimeCalculatorFactory
    {
    }

    public class ProductSettingsZufStatisticSender
    {
    }

    public class ProductSettingsZufStatisticsProvider
    {
    }

    public class StatisticsMerger
    {
    }

    public class StubActionAsync
    {
    }
}
