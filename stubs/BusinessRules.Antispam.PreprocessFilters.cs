// Stand-in for the maker's BusinessRules.Antispam.PreprocessFilters (not available here): plain.
namespace BusinessRules.Antispam.PreprocessFilters
{
    public interface IAntispamPreprocessFilter
    {
    }
}
