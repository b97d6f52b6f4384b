// Stand-in for the maker's Enterprise.Updater.Tasks (not available here): plain.
using System;
using BusinessRules.Scanning;
using BusinessRules.Updates;
using ClusterAwareness.Interfaces;
using Common.UserScanExclusion;
using Enterprise.Common;
using Enterprise.Common.DatabaseAccess;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Subsets.DeploymentInformation;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Logging;
using Enterprise.Logging.AdvancedProtection;
using Enterprise.Scheduling.Remote;
using Enterprise.Updater.Tasks.Interfaces;
using Statistics.Reports.Storage;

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
        void UpdateBasesStatus();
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
        void RollbackUncompletedTransaction(UpdateResultCode updateTransactionFailure);
    }

    public interface IBasesSmokeTester
    {
    }
}

namespace Enterprise.Updater.Tasks
{
    public class UpdateModulesFilesProvider : global::Enterprise.Updater.Tasks.Interfaces.IUpdateModulesFilesProvider
    {
        public UpdateModulesFilesProvider(IPathResolver pathResolver)
        {
        }
    }

    public class FileOperator : global::Enterprise.Updater.Tasks.Interfaces.IFileOperator
    {
        public FileOperator(IPathResolver pathResolver, ISupportInformationLogger supportInformationLogger, string v)
        {
        }
    }
}

namespace Enterprise.Updater.Tasks
{
    public class TaskActionProxy
    {
        public TaskActionProxy(object attempts, object overflowAttempts, object sleepIntervalCount, object sleepInterval, object breakpoints, IJobExecuter jobExecuter, global::Enterprise.Common.Logging.IComponentLogger logger, object retryableExceptionsProvider, ServiceSideFailureStatisticsSender exceptionStatisticSender, IDeadlockWatcher deadlockWatcher, FailoverPartnerResolver<IBackendDatabaseConfiguration2> failoverPartnerResolver)
        {
            Logger = logger;
        }

        public global::Enterprise.Common.Logging.IComponentLogger Logger { get; }
    }

    public class TaskDescription
    {
        public virtual global::Enterprise.Scheduling.ITask CreateTask()
        {
            return null;
        }
    }

    public class UpdateTaskDescription
    {
        public UpdateTaskDescription(object executionCycleOnDefinedIntervalTrigger, BasicTaskValueStorageKeySet basicTaskValueStorageKeySet, AntivirusUpdateTask antivirusUpdateTask)
        {
            Task = antivirusUpdateTask;
        }

        public AntivirusUpdateTask Task { get; }
    }

    public class UpdateTaskLoggingWrapper : global::Enterprise.Scheduling.Remote.IProgressReporter
    {
        public UpdateTaskLoggingWrapper(object updateTaskLoggingWrapperParameters, object value)
        {
        }
    }

    public class UpdateTaskLoggingWrapperParameters<T>
    {
        public UpdateTaskLoggingWrapperParameters(BasesIssueDateProvider basesIssueDateProvider, Func<IAntivirusUpdateStatusSubset> value, IResourceProvider resourceProvider, global::Enterprise.Common.Logging.IComponentLogger componentLogger, global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory> renviliaProductSpecificKscEventsNotifier, IProgressReporter progressReporter, AdvancedProtectionLoggingFacility advancedProtectionLoggingFacility, object v)
        {
        }
    }

    public class UpdatedModulesApplier : global::Enterprise.Updater.Tasks.IUpdatedModulesApplier
    {
        public UpdatedModulesApplier(UpdatedModulesInstaller updatedModulesInstaller)
        {
        }
    }
}

namespace Enterprise.Updater.Tasks
{
    public static class TaskManagerFactory
    {
        public static TaskManagerBuilder CreateBuilder(TaskManager tm, Func<object, IMethodInterceptor> func)
        {
            return new TaskManagerBuilder(tm);
        }

        public static object TaskLoggerProvider(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
            return default;
        }

        public static object TaskStorageProvider(IDatabaseConnectionFactory databaseConnectionFactory, IJobExecuter jobExecuter)
        {
            return default;
        }
    }

    public static class TaskManagerTaskIdentifiers
    {
        public static object Update { get; set; }
    }

    public enum TaskPriority
    {
        OverallMinimum
    }

    public static class UpdateTaskPresets
    {
        public static readonly ExecutionCycleOnDefinedIntervalEvents UpdateExecutionCycleOnDefinedIntervalEvents = new ExecutionCycleOnDefinedIntervalEvents();
    }
}

namespace Enterprise.Updater.Tasks
{
    public interface IGroupInstallerService
    {
    }

    public interface IComponentsInitializerService
    {
    }

    public interface ISelfDefenderService
    {
    }

    public interface IBasesUpdaterService
    {
    }

    public interface IFolderNamesProvider
    {
    }

    /// <summary>The installer, initializer, self-defence and bases-updater services of a component; the component's installer is not here.</summary>
    public sealed class ComponentInstallationServices : IGroupInstallerService, IComponentsInitializerService, ISelfDefenderService, IBasesUpdaterService, IFolderNamesProvider
    {
    }
}
