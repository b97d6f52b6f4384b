// Stand-in for the maker's Common.Scheduling (not available here): plain.
namespace Common.Scheduling
{
    public interface IAntivirusBackgroundScanningRemoteTaskManager
    {
    }

    public interface IAntivirusOnDemandScanningRemoteTaskManager : global::Common.Scheduling.IAntivirusBackgroundScanningRemoteTaskManager
    {
    }

    public interface IResultPaneNavigationManagerFactory
    {
    }
}

namespace Common.Scheduling
{
    public enum PeriodType
    {
        Minute,
        Hour
    }
}
