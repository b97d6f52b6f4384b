// Stand-in for the maker's Enterprise.Scheduling (not available here): plain, but for the static task factory, which creates the tasks it was given by id, and the scheduler, which starts the tasks of its schedules when they are due.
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
        void Execute(global::Enterprise.Updater.Tasks.UpdaterTransactions.TaskStartReason taskStartReason)
        {
        }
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
            TimeOfDay = timeSpan;
        }

        public TimeSpan TimeOfDay { get; }
    }

    public interface IRollbackActionsPerformer
    {
    }

    public class PeriodicalSchedule
    {
        public PeriodicalSchedule(PeriodType minute, int v)
        {
            Period = minute == PeriodType.Hour ? TimeSpan.FromHours(v) : TimeSpan.FromMinutes(v);
        }

        public TimeSpan Period { get; }
    }

    public class ScheduleProviderAggregator : IScheduleProvider
    {
        private readonly IScheduleProvider[] _scheduleProviders;

        public ScheduleProviderAggregator(IScheduleProvider[] scheduleProviders)
        {
            _scheduleProviders = scheduleProviders;
        }

        public IEnumerable<Managing.TaskFactories.TaskSchedule> TaskSchedules => System.Linq.Enumerable.SelectMany(_scheduleProviders, provider => provider.TaskSchedules);
    }

    /// <summary>Every second, has the task manager start each task whose schedule's next time has come.</summary>
    public sealed class ScheduleProviderDrivenScheduler : IDisposable
    {
        private readonly Dictionary<string, DateTime> _nextTimes = new Dictionary<string, DateTime>();
        private readonly ICancelableDelayedJob _job;

        public ScheduleProviderDrivenScheduler(ITaskManager taskManager, ICurrentTimeProvider currentTimeProvider, IDelayedJobExecuter delayedJobExecuter, ScheduleProviderAggregator scheduleProviderAggregator)
        {
            _job = delayedJobExecuter.StartPeriodicJobNow(TimeSpan.FromSeconds(1), () =>
            {
                lock (_nextTimes)
                {
                    var now = currentTimeProvider.Now;
                    foreach (var schedule in scheduleProviderAggregator.TaskSchedules)
                    {
                        var known = _nextTimes.TryGetValue(schedule.TaskId, out var next);
                        if (known && next > now)
                        {
                            continue;
                        }
                        _nextTimes[schedule.TaskId] = schedule.NextTimeCalculator.GetNextTime(now);
                        if (known)
                        {
                            ((TaskOperator)taskManager.GetTaskOperator(schedule.TaskId)).Start();
                        }
                    }
                }
            });
        }

        public void Dispose()
        {
            _job.Cancel();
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
