// Stand-in for the maker's Enterprise.Common.Interop.PostMortemDebugging (not available here): plain.
namespace Enterprise.Common.Interop.PostMortemDebugging
{
    public class CrashDumpCreator
    {
    }
}
