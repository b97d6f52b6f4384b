// Stand-in for the maker's Enterprise.Configuration.Subsets (not available here): plain.
using BusinessRules.Antispam.Statistics;
using Common.UserScanExclusion;
using Enterprise.Configuration.Storage;

namespace Enterprise.Configuration.Subsets
{
    public interface IIdentifiable
    {
        string Id { get; }
    }
}

namespace Enterprise.Configuration.Subsets
{
    public class GroupExpandedMassMailReceiversWhitelistSubsetProvider : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public GroupExpandedMassMailReceiversWhitelistSubsetProvider(GroupExpandedUserScanExclusionsProviderArguments<IAntispamWhitelistSettings2> groupExpandedUserScanExclusionsProviderArguments)
        {
        }
    }

    public class SubsetLogger
    {
        public SubsetLogger(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IXmlSubsetSerializerProvider xmlSubsetSerializerProvider)
        {
        }
    }
}
