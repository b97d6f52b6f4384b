// Stand-in for the maker's BusinessRules.Antispam.PreprocessFilters (not available here): plain.
namespace BusinessRules.Antispam.PreprocessFilters
{
    public interface IAntispamPreprocessFilter
    {
    }
}

namespace BusinessRules.Antispam.PreprocessFilters
{
    public class AntispamBasesStatusBasedFilter
    {
    }

    public class AntispamEngineDisabledSwitchBasedFilter
    {
    }

    public class AntispamOutboundFilter
    {
    }

    public class AntispamSwitchBasedFilter
    {
    }

    public class IpWhitelistBasedFilter
    {
    }

    public class PostmasterFilter
    {
    }

    public class RecipientAddressBasedFilter
    {
    }
}
