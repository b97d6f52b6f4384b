// Stand-in for the maker's Enterprise.Updater.Tasks.UpdaterTransactions (not available here): plain.
using Common.Licensing;
using Common.UserScanExclusion;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Licensing;
using Enterprise.Scheduling;
using Enterprise.UpdaterFacade.UpdaterServices;
using Updater.BusinessRules.SecurityForExchange;

namespace Enterprise.Updater.Tasks.UpdaterTransactions
{
    public class AntivirusVersionSettingsUpdater : global::Enterprise.Scheduling.Remote.IProgressReporter
    {
        public AntivirusVersionSettingsUpdater(UpdateTaskLoggingWrapper updateTaskLoggingWrapper, LicensingAwareVsapiVersionUpdater licensingAwareVsapiVersionUpdater)
        {
        }
    }

    public class TaskStartReason
    {
    }

    public class TransactionalUpdater : global::Enterprise.Scheduling.Remote.IProgressReporter
    {
        public TransactionalUpdater(TransactionalUpdaterParameters transactionalUpdaterParameters)
        {
        }
    }

    public class TransactionalUpdaterParameters
    {
        public TransactionalUpdaterParameters(string v1, IConfigurationManager configurationManager, object v2, IPersistedBasesStatusUpdater persistedBasesStatusUpdater, ILicensingStatusRefresher licensingStatusRefresher, IResourceProvider resourceProvider, PrefixingComponentLogger prefixingComponentLogger, TransactionalUpdateController transactionalUpdateController)
        {
        }
    }

    public enum UpdaterTransactionManagerEvents
    {
    }
}

namespace Enterprise.Updater.Tasks.UpdaterTransactions
{
    public class AntispamUpdaterTransactionManager : global::Enterprise.Updater.Tasks.UpdaterTransactions.IUpdaterTransactionManager
    {
        public AntispamUpdaterTransactionManager(BasesBackuperDisablerWrapper basesBackuperDisablerWrapper, AggregatedProcessReloaderOnRollback aggregatedProcessReloaderOnRollback, IConfigurationManager configurationManager, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }

        public void RollbackUncompletedTransaction(UpdateResultCode updateTransactionFailure)
        {
        }
    }

    public class AntivirusUpdaterTransactionManager : global::Enterprise.Updater.Tasks.UpdaterTransactions.IUpdaterTransactionManager
    {
        public AntivirusUpdaterTransactionManager(IBasesBackuper basesBackuper, AggregatedRollbackActionsPerformer aggregatedRollbackActionsPerformer, IConfigurationManager configurationManager, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }

        public void RollbackUncompletedTransaction(UpdateResultCode updateTransactionFailure)
        {
        }
    }

    public class TransactionalAntivirusUpdaterEventsHandler
    {
        public TransactionalAntivirusUpdaterEventsHandler(LoggingUpdateServiceDecorator loggingUpdateServiceDecorator)
        {
        }
    }

    public class TransactionalUpdateController
    {
        protected TransactionalUpdateController()
        {
        }

        public TransactionalUpdateController(TransactionalUpdateControllerParameters transactionalUpdateControllerParameters)
        {
        }
    }

    public class TransactionalUpdateControllerParameters
    {
        public TransactionalUpdateControllerParameters(IPersistedBasesStatusUpdater persistedBasesStatusUpdater, IResourceProvider resourceProvider, IUpdaterTransactionManager updaterTransactionManager, AggregatedBasesSmokeTester aggregatedBasesSmokeTester, object v, PrefixingComponentLogger prefixingComponentLogger, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IReadWriteGuard readWriteGuard, BasesStatus basesStatus1, BasesStatus basesStatus2, TransactionalAntivirusUpdaterEventsHandler transactionalAntivirusUpdaterEventsHandler, IUpdatedModulesApplier updatedModulesApplier, IProcessServiceInstanceController[] processServiceInstanceControllers1, IProcessServiceInstanceController[] processServiceInstanceControllers2)
        {
        }
    }
}
