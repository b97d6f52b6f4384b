// Stand-in for the maker's Enterprise.Logging.CsvFileLogger (not available here): plain.
using Enterprise.Common;
using Enterprise.Common.Logging;
using Enterprise.Configuration;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Logging.AdvancedProtection;

namespace Enterprise.Logging.CsvFileLogger
{
    public class ScanningLoggerMessage
    {
    }
}

namespace Enterprise.Logging.CsvFileLogger
{
    public interface ICsvDataLogger<T>
    {
    }
}

namespace Enterprise.Logging.CsvFileLogger
{
    public class AuditStatusLogger
    {
        public AuditStatusLogger(ISubsetUpdatesEventSource subsetUpdatesEventSource, object value, AdvancedProtectionEventFactory advancedProtectionEventFactory, IConfigurationManager configurationManager)
        {
        }
    }

    public class ReactiveEventsProductLogger : global::Enterprise.Common.Logging.Reactive.IReactiveEventsProductLogger
    {
        public ReactiveEventsProductLogger(ISupportInformationLogger supportInformationLogger, ICurrentTimeProvider currentTimeProvider, object v1, int v2)
        {
        }
    }

    public class SwappableLoggerWithDevotedStartupLogFile : global::Enterprise.Logging.SwappableLogger
    {
        public SwappableLoggerWithDevotedStartupLogFile(SwappableLogger swappableLogger, object value)
        {
        }

        public void SetFullblownImplementation(ILogger logger)
        {
        }
    }
}

namespace Enterprise.Logging.CsvFileLogger
{
    public static class FilesExcludedFromCleanupProvider
    {
        public static object GetFileNamesExcludedFromCleanup(object value)
        {
            return default;
        }
    }
}

namespace Enterprise.Logging.CsvFileLogger
{
    public sealed class CsvDataLogger<T> : ICsvDataLogger<T>
    {
        public CsvDataLogger(string folder, string fileNamePrefix, string fileExtension)
        {
        }
    }
}
