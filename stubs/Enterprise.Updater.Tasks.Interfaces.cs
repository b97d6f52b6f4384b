// Stand-in for the maker's Enterprise.Updater.Tasks.Interfaces (not available here): plain.
namespace Enterprise.Updater.Tasks.Interfaces
{
    public interface IFileOperator
    {
    }

    public interface ITaskManager
    {
    }

    public class TaskStateLogger
    {
    }

    public class UpdatedModulesInstaller
    {
    }

    public enum UpdaterOutprocControllersReloadManagerEvents
    {
    }
}

namespace Enterprise.Updater.Tasks.Interfaces
{
    public class TaskManager
    {
    }
}
