// Stand-in for the maker's Updater.BusinessRules.SecurityForExchange.BasesDistribution (not available here): plain, but for the settings applier, which starts the mirror update when its settings change.
using System;
using Enterprise.Common;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.UpdaterFacade;
using Enterprise.UpdaterFacade.DistributedSourceAddressResolver;
using Enterprise.UpdaterFacade.UpdaterServices;

namespace Updater.BusinessRules.SecurityForExchange.BasesDistribution
{
    /// <summary>Starts the mirror update when its settings change (not when they are first set).</summary>
    public class BasesDistributionSettingsApplier
    {
        private readonly MirrorUpdateStarterOnConfigurationChange _mirrorUpdateStarter;
        private global::Common.IBasesDistributionSettings _basesDistributionSettings;

        public BasesDistributionSettingsApplier(BasesRetranslationController basesRetranslationController, MirrorUpdateStarterOnConfigurationChange mirrorUpdateStarterOnConfigurationChange)
        {
            _mirrorUpdateStarter = mirrorUpdateStarterOnConfigurationChange;
        }

        public global::Common.IBasesDistributionSettings BasesDistributionSettings
        {
            get { return _basesDistributionSettings; }
            set
            {
                var changed = _basesDistributionSettings != null;
                _basesDistributionSettings = value;
                if (changed)
                {
                    _mirrorUpdateStarter.OnConfigurationChanged();
                }
            }
        }
    }

    public class BasesDistributionUpdaterScheduleProvider : global::Enterprise.Common.Scheduling.IScheduleProvider
    {
        public BasesDistributionUpdaterScheduleProvider(ICurrentTimeProvider currentTimeProvider)
        {
        }

        public string UpdaterId { get; set; }
        public object BasesDistributionSettings { get; set; }
    }

    public class BasesParametersWithInstructionSet
    {
        public BasesParametersWithInstructionSet(string v1, bool v2, bool v3, string[] strings, BasesInstructionSet local, string v4)
        {
        }
    }

    public class BasesRetranslationController : global::Enterprise.Scheduling.ITask
    {
        public BasesRetranslationController(IBasesRetranslator basesRetranslator, ICurrentTimeProvider currentTimeProvider, ComponentsRetranslationConfiguration[] componentsRetranslationConfigurations, LoggingUpdateServiceDecorator loggingUpdateServiceDecorator, string v1, string v2, SynchronizingGuard synchronizingGuard, IConfigurationManager configurationManager, object v3, DistributedSourceAddressResolver distributedSourceAddressResolver, object v4, object v5, global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
        }
    }

    public interface IBasesOperations
    {
    }

    public interface IBasesRetranslator
    {
    }
}

namespace Updater.BusinessRules.SecurityForExchange.BasesDistribution
{
    public enum BasesDistributionEvents
    {
    }

    public class BasesOperationsAdapter : global::Updater.BusinessRules.SecurityForExchange.BasesDistribution.IBasesOperations
    {
        public BasesOperationsAdapter(object v, Func<BasesParametersWithInstructionSet> value)
        {
        }
    }

    public class BasesRetranslator : global::Updater.BusinessRules.SecurityForExchange.BasesDistribution.IBasesRetranslator
    {
        public BasesRetranslator(IJobExecuter jobExecuter, string v, object tempFolderPath, DistributedSourceAddressResolver distributedSourceAddressResolver, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }
}
