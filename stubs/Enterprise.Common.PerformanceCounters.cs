// Stand-in for the maker's Enterprise.Common.PerformanceCounters (not available here): plain.
namespace Enterprise.Common.PerformanceCounters
{
    public interface ITicksCountProvider
    {
    }

    public class PerformanceCounterCategoriesManager
    {
    }

    public class PerformanceCounterFactory
    {
    }
}

namespace Enterprise.Common.PerformanceCounters
{
    public class ScannerPerformanceCountersForZuf
    {
    }
}
