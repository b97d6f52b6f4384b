// Stand-in for the maker's BusinessRules.Antispam.Antiphishing.OnScanActions (not available here): plain.
using BusinessRules.Scanning.AcceptedDomains;
using Enterprise.Common;

namespace BusinessRules.Antispam.Antiphishing.OnScanActions
{
    public class AntiphishingScanResult
    {
    }
}

namespace BusinessRules.Antispam.Antiphishing.OnScanActions
{
    public class AntiphishingTransportScanningLogger
    {
        public AntiphishingTransportScanningLogger(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, string v1, ICurrentTimeProvider currentTimeProvider, object value, string v2, IAcceptedDomainsProvider acceptedDomainsProvider)
        {
        }
    }
}
