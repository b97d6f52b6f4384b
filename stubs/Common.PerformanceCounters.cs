// Stand-in for the maker's Common.PerformanceCounters (not available here): plain; Windows performance counters are not here.
using BusinessRules.Antivirus;
using Enterprise.Common.PerformanceCounters;

namespace Common.PerformanceCounters
{
    public sealed class InterceptorCounterDescriptors
    {
        public static readonly InterceptorCounterDescriptors MailboxAntivirus = new InterceptorCounterDescriptors();
    }
}

namespace Common.PerformanceCounters
{
    public class PerformanceCounterRepositoryWithVerdicts<T>
    {
        public PerformanceCounterRepositoryWithVerdicts(AntivirusPerformanceCounterSet instance, PerformanceCounterFactory performanceCounterFactory)
        {
        }

        public PerformanceCounterRepositoryWithVerdicts(AntispamPerformanceCounterSet instance, PerformanceCounterFactory performanceCounterFactory)
        {
        }
    }
}

namespace Common.PerformanceCounters
{
    public class AntispamPerformanceCounterSet
    {
        public static readonly AntispamPerformanceCounterSet Instance = new AntispamPerformanceCounterSet();
    }
}
