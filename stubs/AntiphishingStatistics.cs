// Stand-in for the maker's AntiphishingStatistics (not available here): plain.
namespace AntiphishingStatistics
{
    public interface ISettingsSubset
    {
    }
}
