// Stand-in for the maker's AntivirusStatistics (not available here): plain.
namespace AntivirusStatistics
{
    public interface ISettingsSubset
    {
    }
}
