// Stand-in for the maker's BusinessRules.Antispam.Antiphishing.PreprocessFilters (not available here): plain.
namespace BusinessRules.Antispam.Antiphishing.PreprocessFilters
{
    public class AntiphishingSwitchBasedFilter
    {
    }

    public interface IAntiphishingProcessor
    {
    }

    public class TransactionalAntispamAndAntiphishingDownloadUpdateController
    {
    }

    public class TransactionalAntispamAndAntiphishingUpdateControllerParameters
    {
    }
}

namespace BusinessRules.Antispam.Antiphishing.PreprocessFilters
{
    public class AntiphishingSizeBasedFilter
    {
    }
}
