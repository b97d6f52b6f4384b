// Stand-in for the maker's Enterprise.Logging.CsvFileLogger (not available here): plain.
namespace Enterprise.Logging.CsvFileLogger
{
    public class ScanningLoggerMessage
    {
    }
}
