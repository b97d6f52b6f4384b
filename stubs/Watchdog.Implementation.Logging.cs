// Stand-in for the maker's Watchdog.Implementation.Logging (not available here): plain.
namespace Watchdog.Implementation.Logging
{
    public class BackupLoggingExecuter
    {
    }

    public class EwsMessageBuilderFactory
    {
    }

    public interface IShouldLogVerboseDescriber
    {
    }

    public class LogHeader
    {
    }

    public class MemoryUsageLoggingDaemon
    {
    }

    public class WatchdogLifeCycleLogger
    {
    }
}
