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
