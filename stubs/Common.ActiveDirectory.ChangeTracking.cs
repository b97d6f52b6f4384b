// Stand-in for the maker's Common.ActiveDirectory.ChangeTracking (not available here): plain.
namespace Common.ActiveDirectory.ChangeTracking
{
    public class ActiveDirectoryChangeTracker
    {
    }

    public enum ActiveDirectoryChangeTrackerEvents
    {
    }

    public class ActiveDirectoryChangeTrackerStub
    {
    }

    public interface IActiveDirectoryChangeTracker
    {
    }
}
