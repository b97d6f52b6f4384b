// Stand-in for the maker's BusinessRules.Scanning.Logging (not available here): plain.
using Enterprise.Logging.AdvancedProtection;
using Enterprise.Logging.CsvFileLogger;

namespace BusinessRules.Scanning.Logging
{
    public enum MessageHandlerLoggerEvents
    {
        MessageProcessingRescheduled,
        MessageProcessingFailed,
        MessageProcessingPostponed
    }

    public enum ScanningLoggerEvents
    {
        PermanentDatabaseException,
        TransientDatabaseException
    }

    public enum AntispamOutboundMailEvents
    {
        DetectFailedMessage
    }
}

namespace BusinessRules.Scanning.Logging
{
    public class ScanningTaskStartStopLoggingFacility
    {
        public ScanningTaskStartStopLoggingFacility(ICsvDataLogger<AdvancedProtectionCsvLogEntry> csvDataLogger, AdvancedProtectionEventFactory advancedProtectionEventFactory, object value)
        {
        }
    }
}
