// Stand-in for the maker's Enterprise.Configuration.BatchLoading (not available here): plain.
namespace Enterprise.Configuration.BatchLoading
{
    public class PersistenceManagerBatchingDecorator
    {
        public PersistenceManagerBatchingDecorator(object value)
        {
        }

        public object DomainsToLoad { get; set; }
        public PersistenceManagerBatchingDecorator Downstream { get; set; }
    }
}
