// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.ViewModel (not available here): plain.
using Common.Logging;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Persistence;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Configuration.Validation;
using Enterprise.Configuration;
using System.Reflection;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public class SyncPersistenceManager : IBuildingPersistenceManager, global::Enterprise.Configuration.IInitializedPersistenceManagerConfigurator
    {
        public SyncPersistenceManager(ISynchronizationContext synchronizationContext, ISubsetTypeManager subsetTypeManager, ISubsetValidator subsetValidator, IConfigurationManager storage, ISubsetUpdatesEventSource subsetUpdatesEventSource, IComponentLogger componentLogger)
        {
        }

        public SyncPersistenceManager(ISynchronizationContext synchronizationContext, SubsetTypeManager subsetTypeManager1, SubsetTypeManager subsetTypeManager2, IConfigurationManager configurationManager, ISubsetUpdatesEventSource subsetUpdatesEventSource, object settingsContainer, object v, IComponentLogger<ConsoleLogEvents> componentLogger)
        {
        }

        public void AddProperty(object target, PropertyInfo property)
        {
        }

        public void LoadFromStorage(bool v)
        {
        }

        public IInitializedPersistenceManagerConfigurator Initialize(object target)
        {
            return default;
        }
    }
}
