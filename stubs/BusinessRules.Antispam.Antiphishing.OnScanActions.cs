// Stand-in for the maker's BusinessRules.Antispam.Antiphishing.OnScanActions (not available here): plain.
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
    }
}
