// Stand-in for the maker's BackgroundScanningStatistics (not available here): plain.
namespace BackgroundScanningStatistics
{
    public interface ISettingsSubset
    {
    }
}
