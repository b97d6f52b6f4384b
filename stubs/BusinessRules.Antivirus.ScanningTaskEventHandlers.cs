// Stand-in for the maker's BusinessRules.Antivirus.ScanningTaskEventHandlers (not available here): plain.
namespace BusinessRules.Antivirus.ScanningTaskEventHandlers
{
    public enum AntivirusEngineLoggerEvents
    {
        AssemblerLogMessageForScripts
    }
}

namespace BusinessRules.Antivirus.ScanningTaskEventHandlers
{
    public class AntivirusProcessorTask<T>
    {
    }

    public class EwsOnDemandScanningTask
    {
    }

    public class EwsScanningTaskParameters
    {
    }

    public interface IAntivirusScanningTaskEventsLogger
    {
    }
}
