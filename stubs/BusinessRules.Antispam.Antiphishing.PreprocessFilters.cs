// Stand-in for the maker's BusinessRules.Antispam.Antiphishing.PreprocessFilters (not available here): plain.
using Common.Licensing;
using Configuration.SecurityForExchange.Updates;
using Enterprise.Common.Localizing;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Updater.Tasks;
using Enterprise.Updater.Tasks.UpdaterTransactions;
using Enterprise.UpdaterFacade.UpdaterServices;
using InterceptorContext;
using Updater.BusinessRules.SecurityForExchange;

namespace BusinessRules.Antispam.Antiphishing.PreprocessFilters
{
    public class AntiphishingSwitchBasedFilter : global::Enterprise.Configuration.IHandler<InterceptorContext.IAntispamTransportMessage>
    {
        public AntiphishingSwitchBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, AntispamConfigurationProvider antispamConfigurationProvider, object v)
        {
        }
    }

    public interface IAntiphishingProcessor
    {
        event System.EventHandler MessageScanned;
    }

    public class TransactionalAntispamAndAntiphishingDownloadUpdateController : global::Enterprise.Updater.Tasks.UpdaterTransactions.TransactionalUpdateController
    {
        public TransactionalAntispamAndAntiphishingDownloadUpdateController(TransactionalAntispamAndAntiphishingUpdateControllerParameters transactionalAntispamAndAntiphishingUpdateControllerParameters)
        {
        }
    }

    public class TransactionalAntispamAndAntiphishingUpdateControllerParameters
    {
        public TransactionalAntispamAndAntiphishingUpdateControllerParameters(PersistedBasesStatusUpdater<IAntispamUpdateStatusSubset> persistedBasesStatusUpdater, IResourceProvider resourceProvider, IUpdaterTransactionManager updaterTransactionManager, AggregatedBasesSmokeTester aggregatedBasesSmokeTester, IUpdaterService updaterService1, IUpdaterService updaterService2, PrefixingComponentLogger prefixingComponentLogger, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IReadWriteGuard readWriteGuard, BasesStatusWithUpdaterAggregator basesStatusWithUpdaterAggregator1, BasesStatusWithUpdaterAggregator basesStatusWithUpdaterAggregator2, AntispamUpdaterEventsHandler antispamUpdaterEventsHandler, UpdatedModulesApplier updatedModulesApplier, IProcessServiceInstanceController[] processServiceInstanceControllers1, IProcessServiceInstanceController[] processServiceInstanceControllers2, IProcessServiceInstanceController[] processServiceInstanceControllers3)
        {
        }
    }
}

namespace BusinessRules.Antispam.Antiphishing.PreprocessFilters
{
    public class AntiphishingSizeBasedFilter : global::BusinessRules.Antispam.PreprocessFilters.IAntispamPreprocessFilter
    {
        public AntiphishingSizeBasedFilter(GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger, AntispamConfigurationProvider antispamConfigurationProvider, string v)
        {
        }
    }
}
