// Stand-in for the maker's BusinessRules.Scanning.Transport (not available here): plain.
using BusinessRules.Scanning.AcceptedDomains;
using Enterprise.Common;
using InterceptorContext;

namespace BusinessRules.Scanning.Transport
{
    public class AntispamTransportScanningLogger
    {
        public AntispamTransportScanningLogger(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, string v1, ICurrentTimeProvider currentTimeProvider, object value, string v2, IAcceptedDomainsProvider acceptedDomainsProvider)
        {
        }

        public object ContentReputationSettings { get; set; }
    }
}

namespace BusinessRules.Scanning.Transport
{
    public class TransportFallbackProcessor<T>
    {
        public TransportFallbackProcessor(FilterAction pass, string v)
        {
        }
    }
}
