// Stand-in for the maker's BackupServices (not available here): plain.
using BackupServices.ClientFacade;
using BackupServices.ClientFacade.QuarantineBackupMetadata;
using BackupServices.Utilities;
using Common.ActiveDirectoryProviders;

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
    public class BackupCleaner : global::Enterprise.Scheduling.ITask
    {
        public BackupCleaner(BackupServiceFactory backupServiceFactory)
        {
        }
    }

    public class BackupObjectDeleter : global::BackupServices.Utilities.IBackupObjectDeleter
    {
        public BackupObjectDeleter(object metadataCleaner)
        {
        }
    }

    public class BackupServiceFactory
    {
        public BackupServiceFactory(IQuarantineBackupFacade quarantineBackupFacade)
        {
        }

        public BackupConfiguration ConfigSettings { get; set; }
    }

    public class ProfileBackupPresentation : global::BackupServices.ClientFacade.IProfileBackupPresentation
    {
        public ProfileBackupPresentation(IBackupPresentation backupPresentation, ServerProfileStatusProvider serverProfileStatusProvider)
        {
        }
    }

    public class ServerBackupPresentation : global::BackupServices.ClientFacade.IServerBackupPresentation
    {
        public ServerBackupPresentation(IBackupPresentation backupPresentation, string v)
        {
        }
    }
}
