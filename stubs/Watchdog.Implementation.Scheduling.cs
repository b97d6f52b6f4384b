// Stand-in for the maker's Watchdog.Implementation.Scheduling (not available here): plain.
namespace Watchdog.Implementation.Scheduling
{
    public sealed class AntispamUpdaterScheduleProvider
    {
    }
}
