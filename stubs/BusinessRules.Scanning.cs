// Stand-in for the maker's BusinessRules.Scanning (not available here): plain.
namespace BusinessRules.Scanning
{
    public interface IDeadlockWatcher
    {
    }
}

namespace BusinessRules.Scanning
{
    public class AntivirusBackgroundScanningRemoteTaskManager
    {
    }

    public class AntivirusOnDemandScanningRemoteTaskManager
    {
    }

    public class AverageScanTimeSamplesCalculator
    {
    }

    public class DeadlockWatcher
    {
    }

    public interface IVsapiScanningSettings2
    {
    }

    public interface IWatchdogCustomService
    {
    }

    public class KsnServiceSideFailureStatisticsSenderTask
    {
    }

    public class KsnStatisticSenderTask
    {
    }

    public class KsnStatisticsFilter
    {
    }

    public class KsnUsageStatisticSender
    {
    }

    public class ProactiveOutOfMemoryExceptionThrowerTask
    {
    }

    public class RemoteAccessTokenProvider
    {
    }
}
