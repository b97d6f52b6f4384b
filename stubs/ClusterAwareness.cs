// Stand-in for the maker's ClusterAwareness (not available here): plain.
namespace ClusterAwareness
{
    public class ExchangeClusterStatusProvider
    {
    }

    public interface IMailboxClusteringModeSubset
    {
    }

    public class NotClusteredExchangeClusterStatusProvider
    {
    }
}
