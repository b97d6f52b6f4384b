// Stand-in for the maker's AntispamStatistics (not available here): plain.
namespace AntispamStatistics
{
    public interface ISettingsSubset
    {
    }
}
