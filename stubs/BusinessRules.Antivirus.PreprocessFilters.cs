// Stand-in for the maker's BusinessRules.Antivirus.PreprocessFilters (not available here): plain.
namespace BusinessRules.Antivirus.PreprocessFilters
{
    public class BusinessRulesAntivirusVerdict
    {
    }

    public interface IAntivirusTransportPreprocessFilter
    {
    }

    public interface IAntivirusVsapiPreprocessFilter
    {
    }
}

namespace BusinessRules.Antivirus.PreprocessFilters
{
    public class AntivirusTransportAddressBasedFilter
    {
    }

    public class AntivirusTransportBasesStatusBasedFilter
    {
    }

    public class AntivirusTransportLicenseBasedFilter
    {
    }

    public class AntivirusTransportStampBasedFilter
    {
    }

    public class AntivirusTransportSwitchBasedFilter
    {
    }
}
