// Stand-in for the maker's Common.PerformanceCounters (not available here): plain; Windows performance counters are not here.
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
    }
}
