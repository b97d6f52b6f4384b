// Stand-in for the maker's Enterprise.Updater.Tasks.Interfaces (not available here): plain, but for the task manager, which logs each task it schedules and runs each task its operators start, created by its task factories.
using System;
using System.Collections.Generic;
using ClusterAwareness.Interfaces;
using Common.ShutdownStatus;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Common.Threading.TimePollingExecutor;
using Enterprise.Scheduling;
using Statistics;

namespace Enterprise.Updater.Tasks.Interfaces
{
    public interface IFileOperator
    {
    }

    public interface ITaskManager
    {
        event EventHandler<EventArgs> ExecutionStateChanged;

        object GetTaskOperator(string v);
        void RegisterTask(UpdateTaskDescription updateTaskDescription);
    }

    public class TaskStateLogger
    {
        public TaskStateLogger(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IResourceProvider resourceProvider)
        {
        }

        public Dictionary<string, string> ImportantTasksLocalizedNames { get; set; }
        public void TaskStateChanged(object sender, EventArgs e)
        {
        }

        public object RealSleepTimeCallbackHandlingDecorator(ShutdownEventAndCancellationTokenTrigger shutdownEventAndCancellationTokenTrigger)
        {
            return default;
        }
    }

    public class UpdatedModulesInstaller : global::Updater.BusinessRules.SecurityForExchange.IUpdatedModulesInstaller
    {
        protected UpdatedModulesInstaller()
        {
        }

        public UpdatedModulesInstaller(ISupportInformationLogger supportInformationLogger, object v1, string v2, string v3, object v4, IFileOperator fileOperator)
        {
        }
    }

    public enum UpdaterOutprocControllersReloadManagerEvents
    {
    }
}

namespace Enterprise.Updater.Tasks.Interfaces
{
    /// <summary>Runs a task by its id: the first of its factories that supports the id creates it.</summary>
    public class TaskManager : ITaskManager
    {
        private readonly TaskActionProxy _taskActionProxy;
        private readonly List<global::Enterprise.Scheduling.Managing.IQuerableTaskFactory> _taskFactories = new List<global::Enterprise.Scheduling.Managing.IQuerableTaskFactory>();

        public TaskManager(TaskActionProxy taskActionProxy, object v1, object v2, IDelayedJobExecuter delayedJobExecuter, object v3, Func<System.Data.Common.DbConnection> connectionProvider)
        {
            _taskActionProxy = taskActionProxy;
        }

        public JobStateChangingPipeline JobStateChangingPipeline { get; } = new JobStateChangingPipeline();

        public event EventHandler<EventArgs> ExecutionStateChanged;

        public object GetTaskOperator(string v)
        {
            return new TaskOperator(v, this);
        }

        public void AddTaskFactories(global::Enterprise.Scheduling.Managing.IQuerableTaskFactory[] taskFactories)
        {
            _taskFactories.AddRange(taskFactories);
        }

        public void Run(string taskId)
        {
            _taskActionProxy.Logger.Write(global::Enterprise.Common.Logging.EventSeverity.Information, "started task " + taskId);
            _taskFactories.Find(factory => factory.Supports(taskId))?.CreateTask(taskId).Execute(new global::Enterprise.Updater.Tasks.UpdaterTransactions.TaskStartReason());
        }

        public void RegisterTask(UpdateTaskDescription updateTaskDescription)
        {
            Schedule(updateTaskDescription.Task);
        }

        public void Schedule(object task)
        {
            _taskActionProxy.Logger.Write(global::Enterprise.Common.Logging.EventSeverity.Information, "scheduled task " + (task == null ? "none" : task.GetType().Name));
        }
    }
}

namespace Enterprise.Updater.Tasks.Interfaces
{
    /// <summary>Starts a task of the task manager by its id.</summary>
    public sealed class TaskOperator
    {
        private readonly string _taskId;
        private readonly TaskManager _taskManager;

        public TaskOperator(string taskId, TaskManager taskManager)
        {
            _taskId = taskId;
            _taskManager = taskManager;
        }

        public void Start()
        {
            _taskManager.Run(_taskId);
        }
    }

    public sealed class JobStateChangingPipeline
    {
        public JobStateChangingPipeline HandleJobStateChanging(Action<JobStateNotification, JobStateContinuation> handler)
        {
            return this;
        }

        public JobStateChangingPipeline HandleJobStateChanging(Func<JobStateNotification, JobStateContinuation, System.Threading.Tasks.Task> handler)
        {
            return this;
        }
    }

    public sealed class JobStateNotification
    {
    }

    public sealed class JobStateContinuation
    {
        public void Execute(JobStateNotification notification)
        {
        }

        public System.Threading.Tasks.Task ExecuteAsync(JobStateNotification notification)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }

    /// <summary>Registers the tasks with the task manager, which logs each, and hands it the task factories.</summary>
    public sealed class TaskManagerBuilder
    {
        private readonly TaskManager _taskManager;

        public TaskManagerBuilder(TaskManager taskManager)
        {
            _taskManager = taskManager;
        }

        public void RegisterTaskFactories(params global::Enterprise.Scheduling.Managing.IQuerableTaskFactory[] taskFactories)
        {
            _taskManager.AddTaskFactories(taskFactories);
        }

        public void RegisterTaskSortedByPriorityDescription(IdleTime idleTime, object v, StubActionAsync stubActionAsync, int taskPriority, Func<StartState> startStateProvider)
        {
            _taskManager.Schedule(stubActionAsync);
        }

        public void RegisterTaskSortedByPriorityDescription(object executionCycleOnDefinedIntervalTrigger, Action execute)
        {
            _taskManager.Schedule(execute.Target);
        }

        public void RegisterTaskSortedByPriorityDescription(ExecutionCycleOnDefinedIntervalTrigger executionCycleOnDefinedIntervalTrigger, object v, TaskPriority overallMinimum)
        {
            _taskManager.Schedule(v);
        }
    }
}

namespace Enterprise.Updater.Tasks.Interfaces
{
    public interface IUpdateModulesFilesProvider
    {
    }
}
