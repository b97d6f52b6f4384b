// Stand-in for the maker's Enterprise.Common.PostMortemDebugging (not available here): plain.
using Enterprise.Common.Threading;
using Enterprise.Logging;

namespace Enterprise.Common.PostMortemDebugging
{
    public interface ICrashDumpCreator
    {
    }

    public class ProactiveOutOfMemoryExceptionThrower
    {
        public ProactiveOutOfMemoryExceptionThrower(IDelayedJobExecuter delayedJobExecuter, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, ICurrentTimeProvider currentTimeProvider, bool v1, bool v2)
        {
        }

        public int MaximumAllowedMemorySizeInMegabytes { get; set; }
    }
}

namespace Enterprise.Common.PostMortemDebugging
{
    public class NullInteropLogger
    {
    }

    public class ProductCrashDumpCreator : global::Enterprise.Common.PostMortemDebugging.ICrashDumpCreator
    {
        public ProductCrashDumpCreator(CrashDumpCreatorOutprocDecorator crashDumpCreatorOutprocDecorator, object v)
        {
        }
    }
}
