// Stand-in for the maker's BusinessRules.Antivirus.OnScanActions.ContentFiltering (not available here): plain.
using BusinessRules.Scanning.AcceptedDomains;
using Enterprise.Common;

namespace BusinessRules.Antivirus.OnScanActions.ContentFiltering
{
    public class AntivirusTransportScanningLogger
    {
        public AntivirusTransportScanningLogger(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, string v1, ICurrentTimeProvider currentTimeProvider, object value, string v2, IAcceptedDomainsProvider acceptedDomainsProvider)
        {
        }
    }
}
