// Stand-in for the maker's Enterprise.Scheduling.Managing (not available here): plain.
namespace Enterprise.Scheduling.Managing
{
    public class TaskRunningResult
    {
    }
}

namespace Enterprise.Scheduling.Managing
{
    public class NothingDoingTransactionManager
    {
    }
}
