// Stand-in for the maker's Common.Dag (not available here): plain.
namespace Common.Dag
{
    public interface IDagClusterWatcher
    {
    }
}

namespace Common.Dag
{
    public class DagClusterWatcher
    {
    }

    public class DagClusterWatcherStub
    {
    }
}
