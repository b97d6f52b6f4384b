// Stand-in for the maker's Enterprise.Common.PerformanceCounters (not available here): plain.
using System;
using BusinessRules.Scanning;

namespace Enterprise.Common.PerformanceCounters
{
    public interface ITicksCountProvider
    {
    }

    public class PerformanceCounterCategoriesManager
    {
        public PerformanceCounterCategoriesManager(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }

    public class PerformanceCounterFactory
    {
        public PerformanceCounterFactory(object value, PerformanceCounterCategoriesManager performanceCounterCategoriesManager, ITicksCountProvider ticksCountProvider)
        {
        }
    }
}

namespace Enterprise.Common.PerformanceCounters
{
    public class ScannerPerformanceCountersForZuf
    {
        public ScannerPerformanceCountersForZuf(AverageScanTimeSamplesCalculator averageScanTimeSamplesCalculator1, AverageScanTimeSamplesCalculator averageScanTimeSamplesCalculator2, AverageScanTimeSamplesCalculator averageScanTimeSamplesCalculator3)
        {
        }

        public TimeSpan AntivirusTransportResetPeriod { get; set; }
        public TimeSpan AntivirusMailboxResetPeriod { get; set; }
        public TimeSpan AntispamResetPeriod { get; set; }
    }
}
