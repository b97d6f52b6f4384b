// Stand-in for the maker's Enterprise.Configuration.Persistence (not available here): plain.
namespace Enterprise.Configuration.Persistence
{
    public class PersistenceManagerAggregator : global::Enterprise.Configuration.IPersistenceManager
    {
        public PersistenceManagerAggregator(bool v, IPersistenceManager[] persistenceManagers)
        {
        }

        public void LoadFromStorage(bool v)
        {
        }
    }
}
