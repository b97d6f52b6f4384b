// Stand-in for the maker's Enterprise.UpdaterFacade.UpdaterServices (not available here): plain.
using System;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Subsets.Miscellaneous;
using Updater.BusinessRules.SecurityForExchange.BasesDistribution;

namespace Enterprise.UpdaterFacade.UpdaterServices
{
    public interface IBasesInformationService
    {
    }

    public interface IUpdaterService
    {
    }

    public class LoggingUpdateServiceDecorator
    {
        public LoggingUpdateServiceDecorator(object v, global::Enterprise.Common.Logging.IComponentLogger componentLogger, IResourceProvider resourceProvider)
        {
        }
    }

    public class UpdateResult
    {
    }

    public class UpdaterServiceArguments
    {
        /// <summary>
        /// The constructor ignores every argument, so BasesOperations stays null until it is set.
        /// </summary>
        public UpdaterServiceArguments(object v1, Func<IDelayedJobExecuter> schedulerDelayedJobExecuter, Func<BasesParametersWithInstructionSet> getBasesParameters, DistributedSourceAddressResolver.DistributedSourceAddressResolver distributedSourceAddressResolver, object v2, Func<Configuration.Subsets.Updates.IUpdateSourceSettings> value1, Func<IProxySettings2> value2, Func<Configuration.Subsets.Updates.IUpdaterConnectionSettingsSubset3> value3, Func<IBasesOperations> getBasesOperations)
        {
        }

        public IBasesOperations BasesOperations { get; set; }
    }
}

namespace Enterprise.UpdaterFacade.UpdaterServices
{
    public sealed class UpdaterService : IUpdaterService
    {
        public UpdaterService(UpdaterServiceArguments arguments)
        {
        }
    }
}
