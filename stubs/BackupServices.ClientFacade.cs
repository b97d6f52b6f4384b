// Stand-in for the maker's BackupServices.ClientFacade (not available here): plain.
using BackupServices.ClientFacade.QuarantineBackupMetadata;
using QuarantineBackup.Adapters.Events;

namespace BackupServices.ClientFacade
{
    public enum BackupLogEventType
    {
        BackupOperationFailedUnexpectedError,
        RestoreOperationFailedUnexpectedError,
        NotEnoughDiskSpace,
        NotEnoughMemory,
        BackupServerUnavailable,
        CreateStackFileError,
        UnsupportedFilterOnRemoteBackup,
        NonLocalDatabaseNotFound,
        CollectingDataError,
        CollectingBackupDataFailedAsEwsIsNotAvailable,
        CollectingRestoreDataFailedAsEwsIsNotAvailable
    }
}

namespace BackupServices.ClientFacade
{
    public interface IBackupObjectSender
    {
    }

    public interface IProfileBackupPresentation
    {
    }

    public interface IServerBackupPresentation
    {
    }
}

namespace BackupServices.ClientFacade
{
    public interface IBackupPresentation
    {
    }
}

namespace BackupServices.ClientFacade
{
    public class BackupPresentation : global::BackupServices.ClientFacade.IBackupPresentation
    {
        public BackupPresentation(object metadataProvider, TypedMetadataParser typedMetadataParser, QuarantineBackupAdaptersEventManager quarantineBackupAdaptersEventManager)
        {
        }
    }
}
