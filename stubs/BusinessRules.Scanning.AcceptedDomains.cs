// Stand-in for the maker's BusinessRules.Scanning.AcceptedDomains (not available here): plain.
namespace BusinessRules.Scanning.AcceptedDomains
{
    public class AcceptedDomainsProvider
    {
    }

    public class AntivirusScanningTaskEventsLogger
    {
    }

    public interface IAcceptedDomainsProvider
    {
    }
}
