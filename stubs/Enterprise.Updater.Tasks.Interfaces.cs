// Stand-in for the maker's Enterprise.Updater.Tasks.Interfaces (not available here): plain.
using System;
using System.Collections.Generic;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Scheduling;

namespace Enterprise.Updater.Tasks.Interfaces
{
    public interface IFileOperator
    {
    }

    public interface ITaskManager
    {
        int ExecutionStateChanged { get; set; }

        object GetTaskOperator(string v);
        void RegisterTask(UpdateTaskDescription updateTaskDescription);
    }

    public class TaskStateLogger
    {
        public TaskStateLogger(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IResourceProvider resourceProvider)
        {
        }

        public Dictionary<string, string> ImportantTasksLocalizedNames { get; set; }
        public int TaskStateChanged { get; set; }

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
    public class TaskManager
    {
        public TaskManager(TaskActionProxy taskActionProxy, object v1, object v2, IDelayedJobExecuter delayedJobExecuter, object v3, object connectionProvider)
        {
        }

        public object JobStateChangingPipeline { get; set; }
    }
}
