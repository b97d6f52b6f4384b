// Stand-in for the maker's BackupServices.ClientFacade.QuarantineBackupMetadata (not available here): plain.
namespace BackupServices.ClientFacade.QuarantineBackupMetadata
{
    public interface IQuarantineBackupFacade
    {
    }

    public class TypedMetadataParser
    {
    }
}

namespace BackupServices.ClientFacade.QuarantineBackupMetadata
{
    public class QuarantineBackupFacade
    {
    }
}
