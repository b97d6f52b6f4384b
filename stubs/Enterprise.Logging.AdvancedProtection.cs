// Stand-in for the maker's Enterprise.Logging.AdvancedProtection (not available here): plain.
namespace Enterprise.Logging.AdvancedProtection
{
    public class AdvancedProtectionCsvLogEntry
    {
    }

    public class AdvancedProtectionLoggingFacility
    {
    }

    public class AntispamLogLevelProvider
    {
    }

    public class AntispamMessageProcessedEventLogNotifier
    {
    }

    public class AntivirusProtectionStateChangeLoggingFacility
    {
    }

    public interface ILogWriter
    {
    }

    public class OutboundMailDetectsLogWriter
    {
    }
}

namespace Enterprise.Logging.AdvancedProtection
{
    public class AdvancedProtectionEventFactory
    {
    }

    public class ProductStartStopAdvancedProtectionLogger
    {
    }

    public class ShutdownableAdvancedProtectionLogger
    {
    }
}
