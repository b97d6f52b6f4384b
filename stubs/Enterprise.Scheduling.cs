// Stand-in for the maker's Enterprise.Scheduling (not available here): plain.
namespace Enterprise.Scheduling
{
    public enum ExecutionState
    {
        Started,
        Failed,
        ProcessUpdatesSkipped,
        NoUpdatesWasFound
    }
}

namespace Enterprise.Scheduling
{
    public interface ITask
    {
    }
}

namespace Enterprise.Scheduling.Managing
{
    public interface IQuerableTaskFactory
    {
    }
}

namespace Enterprise.Scheduling.Managing.TaskFactories
{
    public sealed class StaticTaskFactory
    {
    }
}

namespace Enterprise.Scheduling.Remote
{
    public interface IProgressReporter
    {
    }
}

namespace Enterprise.Scheduling
{
    public class BasesStatusMonitoringDaemon
    {
    }
}

namespace Enterprise.Scheduling
{
    public class BasesConsistencyLogger<T>
    {
    }
}

namespace Enterprise.Scheduling
{
    public class AggregatedRollbackActionsPerformer
    {
    }

    public class BasesBackuperArguments
    {
    }

    public class BasesSmokeTesterStub
    {
    }

    public class BasesStatus
    {
    }

    public class DayOfWeekSchedule
    {
    }

    public interface IRollbackActionsPerformer
    {
    }

    public class PeriodicalSchedule
    {
    }

    public class ScheduleProviderAggregator
    {
    }

    public class ScheduleProviderDrivenScheduler
    {
    }

    public class StorageAwareBasesBackuper
    {
    }
}
