// Stand-in for the maker's Enterprise.Configuration.BatchLoading (not available here): plain.
namespace Enterprise.Configuration.BatchLoading
{
    public class PersistenceManagerBatchingDecorator : IPersistenceManager
    {
        public PersistenceManagerBatchingDecorator(IPersistenceManager downstream)
        {
            Downstream = downstream;
        }

        public string[] DomainsToLoad { get; set; }
        public IPersistenceManager Downstream { get; set; }
    }
}
