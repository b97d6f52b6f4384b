// Stand-in for the maker's Enterprise.Scheduling.Remote (not available here): plain.
using BusinessRules.Antivirus.AttachmentFiltering;
using BusinessRules.Antivirus.BulkMessagesFiltering;
using Common.UserScanExclusion;
using Enterprise.Updater.Tasks.Interfaces;

namespace Enterprise.Scheduling.Remote
{
    public interface IRemoteTaskManager
    {
    }
}

namespace Enterprise.Scheduling.Remote
{
    public class AttachmentFilteringRuleBasedGroupExpandedUsersScanSettingsProvider : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public AttachmentFilteringRuleBasedGroupExpandedUsersScanSettingsProvider(GroupExpandedUserScanExclusionsProviderArguments<IAttachmentFilteringSettings4> groupExpandedUserScanExclusionsProviderArguments)
        {
        }
    }

    public class GroupExpandedAntivirusUserScanExclusionsSubsetProvider : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public GroupExpandedAntivirusUserScanExclusionsSubsetProvider(GroupExpandedUserScanExclusionsProviderArguments<IAntivirusExclusionSettings3> groupExpandedUserScanExclusionsProviderArguments)
        {
        }
    }

    public class GroupExpandedBulkMessagesFilteringSettingsProvider : global::Enterprise.Configuration.Storage.ISubsetStorage
    {
        public GroupExpandedBulkMessagesFilteringSettingsProvider(GroupExpandedUserScanExclusionsProviderArguments<IBulkMessagesFilteringSettings> groupExpandedUserScanExclusionsProviderArguments)
        {
        }
    }

    public class RemoteTaskManager : global::Enterprise.Scheduling.Remote.IRemoteTaskManager
    {
        public RemoteTaskManager(ITaskManager taskManager, object v)
        {
        }
    }
}
