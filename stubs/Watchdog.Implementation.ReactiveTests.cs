// Stand-in for the maker's Watchdog.Implementation.ReactiveTests (not available here): plain.
namespace Watchdog.Implementation.ReactiveTests
{
    public interface IDashboardDataProviderDaemonTestFacade
    {
    }
}
