// Stand-in for the maker's Enterprise.Configuration.Subsets (not available here): plain.
namespace Enterprise.Configuration.Subsets
{
    public interface IIdentifiable
    {
        string Id { get; }
    }
}

namespace Enterprise.Configuration.Subsets
{
    public class GroupExpandedMassMailReceiversWhitelistSubsetProvider
    {
    }

    public class SubsetLogger
    {
    }
}
