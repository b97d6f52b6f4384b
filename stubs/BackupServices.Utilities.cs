// Stand-in for the maker's BackupServices.Utilities (not available here): plain.
namespace BackupServices.Utilities
{
    public class BackupConfiguration
    {
    }

    public class BackupFullnessReporter
    {
    }

    public class BackuperParameters
    {
    }

    public interface IBackupObjectDeleter
    {
    }
}
