// Stand-in for the maker's QuarantineBackup.Adapters.Events (not available here): plain.
namespace QuarantineBackup.Adapters.Events
{
    public class QuarantineBackupAdaptersEventManager
    {
    }
}
