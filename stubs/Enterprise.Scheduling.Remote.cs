// Stand-in for the maker's Enterprise.Scheduling.Remote (not available here): plain.
namespace Enterprise.Scheduling.Remote
{
    public interface IRemoteTaskManager
    {
    }
}
