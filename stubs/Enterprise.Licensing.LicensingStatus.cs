// Stand-in for the maker's Enterprise.Licensing.LicensingStatus (not available here): plain.
namespace Enterprise.Licensing.LicensingStatus
{
    public class LicensingStatusChangedEventManager
    {
    }
}
