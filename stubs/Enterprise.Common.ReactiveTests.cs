// Stand-in for the maker's Enterprise.Common.ReactiveTests (not available here): plain.
namespace Enterprise.Common.ReactiveTests
{
    public class TempFilesCollector
    {
        public TempFilesCollector(global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
        }
    }
}
