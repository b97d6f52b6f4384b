// Stand-in for the maker's Watchdog.Implementation.Dashboard (not available here): plain.
namespace Watchdog.Implementation.Dashboard
{
    public class DashboardDataBuilderEnvironment
    {
    }
}

namespace Watchdog.Implementation.Dashboard
{
    public class ModulesStateMonitoringDaemon
    {
    }
}
