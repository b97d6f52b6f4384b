// Stand-in for the maker's Enterprise.Common.PostMortemDebugging (not available here): plain.
namespace Enterprise.Common.PostMortemDebugging
{
    public interface ICrashDumpCreator
    {
    }

    public class ProactiveOutOfMemoryExceptionThrower
    {
    }
}

namespace Enterprise.Common.PostMortemDebugging
{
    public class NullInteropLogger
    {
    }

    public class ProductCrashDumpCreator
    {
    }
}
