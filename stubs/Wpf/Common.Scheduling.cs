// Stand-in for the maker's Common.Scheduling (not available here): plain.
namespace Common.Scheduling
{
    public class TaskState
    {
    }
}
