// Stand-in for the maker's Enterprise.Scheduling.Configuration (not available here): plain.
namespace Enterprise.Scheduling.Configuration
{
    public class ScheduleProvider
    {
    }
}
