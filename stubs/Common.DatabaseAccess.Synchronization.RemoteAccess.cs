// Stand-in for the maker's Common.DatabaseAccess.Synchronization.RemoteAccess (not available here): plain.
namespace Common.DatabaseAccess.Synchronization.RemoteAccess
{
    public interface ISqlDeadlockCsrfCleanerService
    {
    }
}
