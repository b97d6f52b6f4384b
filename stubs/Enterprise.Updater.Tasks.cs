// Stand-in for the maker's Enterprise.Updater.Tasks (not available here): plain.
namespace Enterprise.Updater.Tasks
{
    public enum UpdaterEventType
    {
        ProductUpdateSucceeded,
        ProductUpdateFailed
    }
}

namespace Enterprise.Updater.Tasks
{
    public interface IUpdateStatusSubsetRefresher
    {
    }

    public interface IBasesStatus
    {
    }

    public interface IBasesBackuper
    {
    }

    public interface IUpdatedModulesApplier
    {
    }
}

namespace Enterprise.Updater.Tasks.UpdaterTransactions
{
    public interface IUpdaterTransactionManager
    {
    }

    public interface IBasesSmokeTester
    {
    }
}

namespace Enterprise.Updater.Tasks
{
    public class FileOperator
    {
    }
}

namespace Enterprise.Updater.Tasks
{
    public class TaskActionProxy
    {
    }

    public class TaskDescription
    {
    }

    public class UpdateTaskDescription
    {
    }

    public class UpdateTaskLoggingWrapper
    {
    }

    public class UpdateTaskLoggingWrapperParameters<T>
    {
    }

    public class UpdatedModulesApplier
    {
    }
}
