// Stand-in for the maker's Common.Configuration.SubsetsInformation.Traits (not available here): plain.
namespace Common.Configuration.SubsetsInformation.Traits
{
    public class SaveVerboseLoggingSubsetTrait : global::Enterprise.Configuration.SubsetTraits.SubsetTrait
    {
    }
}
