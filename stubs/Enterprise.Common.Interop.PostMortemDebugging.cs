// Stand-in for the maker's Enterprise.Common.Interop.PostMortemDebugging (not available here): plain.
using Enterprise.Common.PostMortemDebugging;

namespace Enterprise.Common.Interop.PostMortemDebugging
{
    public class CrashDumpCreator
    {
        public CrashDumpCreator(NullInteropLogger interopLogger)
        {
        }
    }
}
