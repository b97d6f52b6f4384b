// Stand-in for the maker's Enterprise.Scheduling (not available here): plain, but for the static task factory, which creates the tasks it was given by id.
using System;
using System.Collections.Generic;
using Common.Licensing;
using Common.Scheduling;
using Configuration.SecurityForExchange.Updates;
using Enterprise.Common;
using Enterprise.Common.Logging;
using Enterprise.Common.Scheduling;
using Enterprise.Common.Threading;
using Enterprise.Common.Utilities;
using Enterprise.Updater.Tasks;
using Enterprise.Updater.Tasks.Interfaces;
using Exchange.Scanning.Antispam.Interfaces;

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
        ITask CreateTask(string taskId);

        bool Supports(string taskId);
    }
}

namespace Enterprise.Scheduling.Managing.TaskFactories
{
    /// <summary>Creates the tasks it was given, by task id.</summary>
    public class StaticTaskFactory : global::Enterprise.Scheduling.Managing.IQuerableTaskFactory
    {
        private readonly Dictionary<string, Func<ITask>> _tasks = new Dictionary<string, Func<ITask>>();

        public StaticTaskFactory()
        {
        }

        public StaticTaskFactory(KeyValuePair<string, TaskDescription>[] keyValuePairs)
        {
            foreach (var pair in keyValuePairs)
            {
                _tasks[pair.Key] = pair.Value.CreateTask;
            }
        }

        public StaticTaskFactory(Dictionary<string, TaskDescription> taskDescriptions)
            : this(new List<KeyValuePair<string, TaskDescription>>(taskDescriptions).ToArray())
        {
        }

        protected StaticTaskFactory(Dictionary<string, Func<ITask>> tasks)
        {
            _tasks = tasks;
        }

        public ITask CreateTask(string taskId)
        {
            return _tasks[taskId]();
        }

        public bool Supports(string taskId)
        {
            return _tasks.ContainsKey(taskId);
        }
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
    public class BasesStatusMonitoringDaemon : global::Enterprise.Updater.Tasks.IBasesStatus
    {
        public BasesStatusMonitoringDaemon()
        {
        }

        public BasesStatusMonitoringDaemon(string v, BasesStatusWithUpdaterAggregator basesStatusWithUpdaterAggregator)
        {
        }

        public object BasesStatusCheckPeriod { get; set; }
    }
}

namespace Enterprise.Scheduling
{
    public class BasesConsistencyLogger<T>
    {
        public BasesConsistencyLogger(PrefixingComponentLogger prefixingComponentLogger)
        {
        }

        public BasesConsistencyLogger(global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
        }

        public object UpdateStatus { get; set; }
    }
}

namespace Enterprise.Scheduling
{
    public class AggregatedRollbackActionsPerformer
    {
        protected AggregatedRollbackActionsPerformer()
        {
        }

        public AggregatedRollbackActionsPerformer(IRollbackActionsPerformer[] rollbackActionsPerformers)
        {
        }
    }

    public class BasesBackuperArguments
    {
        public BasesBackuperArguments(FileOperator fileOperator, string v1, string antivirusBackupFolder, string v2, IStoppable stoppable, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, UpdatedModulesInstaller updatedModulesInstaller)
        {
        }
    }

    public class BasesSmokeTesterStub : global::Enterprise.Updater.Tasks.UpdaterTransactions.IBasesSmokeTester
    {
    }

    public class BasesStatus : global::Enterprise.Updater.Tasks.IBasesStatus
    {
        public BasesStatus(TerminalBaseProperties terminalBaseProperties, ISupportInformationLogger supportInformationLogger, bool isCrucial)
        {
        }
    }

    public class DayOfWeekSchedule
    {
        public DayOfWeekSchedule(TimeSpan timeSpan)
        {
        }
    }

    public interface IRollbackActionsPerformer
    {
    }

    public class PeriodicalSchedule
    {
        public PeriodicalSchedule(PeriodType minute, int v)
        {
        }
    }

    public class ScheduleProviderAggregator
    {
        public ScheduleProviderAggregator(IScheduleProvider[] scheduleProviders)
        {
        }
    }

    public class ScheduleProviderDrivenScheduler
    {
        public ScheduleProviderDrivenScheduler(ITaskManager taskManager, ICurrentTimeProvider currentTimeProvider, IDelayedJobExecuter delayedJobExecuter, ScheduleProviderAggregator scheduleProviderAggregator)
        {
        }
    }

    public class StorageAwareBasesBackuper : global::Enterprise.Updater.Tasks.IBasesBackuper
    {
        public StorageAwareBasesBackuper(BasesBackuperArguments basesBackuperArguments)
        {
        }
    }
}

namespace Enterprise.Scheduling
{
    public enum StartState
    {
        OnEveryTrigger
    }
}
