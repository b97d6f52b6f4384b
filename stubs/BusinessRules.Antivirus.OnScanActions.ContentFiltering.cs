// Stand-in for the maker's BusinessRules.Antivirus.OnScanActions.ContentFiltering (not available here): plain.
namespace BusinessRules.Antivirus.OnScanActions.ContentFiltering
{
    public class AntivirusTransportScanningLogger
    {
    }
}
