// Stand-in for the maker's Enterprise.Scheduling.Remote (not available here): plain.
namespace Enterprise.Scheduling.Remote
{
    public interface IRemoteTaskManager
    {
    }
}

namespace Enterprise.Scheduling.Remote
{
    public class AttachmentFilteringRuleBasedGroupExpandedUsersScanSettingsProvider
    {
    }

    public class GroupExpandedAntivirusUserScanExclusionsSubsetProvider
    {
    }

    public class GroupExpandedBulkMessagesFilteringSettingsProvider
    {
    }

    public class RemoteTaskManager
    {
    }
}
