// Stand-in for the maker's ClusterAwareness (not available here): plain.
using Common.Dag;

namespace ClusterAwareness
{
    public class ExchangeClusterStatusProvider : global::ClusterAwareness.Interfaces.IExchangeClusterStatusProvider
    {
        public ExchangeClusterStatusProvider(IDagClusterWatcher dagClusterWatcher, string v)
        {
        }
    }

    public interface IMailboxClusteringModeSubset
    {
        bool IsDagGroupMember { get; set; }
    }

    public class NotClusteredExchangeClusterStatusProvider : global::ClusterAwareness.Interfaces.IExchangeClusterStatusProvider
    {
    }
}

namespace ClusterAwareness
{
    public static class HostAndDomainEnvironment
    {
        public static string FullMachineName
        {
            get { return System.Environment.MachineName; }
        }
    }
}
