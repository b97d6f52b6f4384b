// Stand-in for the maker's Common.Dag (not available here): plain.
namespace Common.Dag
{
    public interface IDagClusterWatcher
    {
    }
}
