// Stand-in for the maker's Watchdog.Implementation.PostMortemDebugging (not available here): plain.
namespace Watchdog.Implementation.PostMortemDebugging
{
    public class ConfigurableCrashDumpCreatingUnhandledExceptionFilter
    {
    }
}
