// Stand-in for the maker's BackupServices (not available here): plain.
namespace BackupServices
{
    public enum BackupStoreEvent
    {
        ItemsRestorationFailed,
        CleaningFailed,
        BackupIsAlmostFull,
        BackupIsFull
    }
}

namespace BackupServices
{
    public class BackupCleaner
    {
    }

    public class BackupObjectDeleter
    {
    }

    public class BackupServiceFactory
    {
    }

    public class ProfileBackupPresentation
    {
    }

    public class ServerBackupPresentation
    {
    }
}
