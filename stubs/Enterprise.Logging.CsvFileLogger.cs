// Stand-in for the maker's Enterprise.Logging.CsvFileLogger (not available here): plain.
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
    }

    public class ReactiveEventsProductLogger
    {
    }

    public class SwappableLoggerWithDevotedStartupLogFile
    {
    }
}
