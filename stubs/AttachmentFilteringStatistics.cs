// Stand-in for the maker's AttachmentFilteringStatistics (not available here): plain.
namespace AttachmentFilteringStatistics
{
    public interface ISettingsSubset
    {
    }
}
