// Stand-in for the maker's Enterprise.Configuration.BatchLoading (not available here): plain.
using Enterprise.Common.Threading;
using Enterprise.Configuration.Persistence;

namespace Enterprise.Configuration.BatchLoading
{
    public class PersistenceManagerBatchingDecorator : IPersistenceManager
    {
        public PersistenceManagerBatchingDecorator(IPersistenceManager downstream)
        {
            Downstream = downstream;
        }

        public PersistenceManagerBatchingDecorator(IBuildingPersistenceManager buildingPersistenceManager, object settingsContainer, ISynchronizationContext synchronizationContext)
        {
        }

        public string[] DomainsToLoad { get; set; }
        public IPersistenceManager Downstream { get; set; }

        public void LoadFromStorage(bool v)
        {
        }
    }
}
