// Stand-in for the maker's Common.ActiveDirectoryConfigurationStorage (not available here): plain.
namespace Common.ActiveDirectoryConfigurationStorage
{
    public enum ActiveDirectoryStorageLoggerEvents
    {
        SyncError,
        SyncWarning
    }
}
