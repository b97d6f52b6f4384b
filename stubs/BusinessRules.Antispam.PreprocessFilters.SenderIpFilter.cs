// Stand-in for the maker's BusinessRules.Antispam.PreprocessFilters.SenderIpFilter (not available here): plain.
namespace BusinessRules.Antispam.PreprocessFilters.SenderIpFilter
{
    public class SenderAddressBasedFilter
    {
    }
}
