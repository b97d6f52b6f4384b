// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.TaskManaging (not available here): plain.
using Common.Scheduling;

namespace Enterprise.Ui.Mmc.Presentation.TaskManaging
{
    public class ContentPresenterEventManager
    {
        public int OnContentShowing { get; set; }
        public int OnContentHiding { get; set; }
    }

    public interface IAsyncRemoteTaskOperator
    {
        int StartWatching { get; set; }
        int StopWatching { get; set; }

        void SetOperationResult(object opStatus);
    }

    public interface IRemoteTaskOperator
    {
    }
}

namespace Enterprise.Ui.Mmc.Presentation.TaskManaging
{
    public class MailboxScanningRemoteTaskManagerToRemoteTaskOperatorAdapter : global::Enterprise.Ui.Mmc.Presentation.TaskManaging.IRemoteTaskOperator
    {
        public MailboxScanningRemoteTaskManagerToRemoteTaskOperatorAdapter(IAntivirusBackgroundScanningRemoteTaskManager antivirusBackgroundScanningRemoteTaskManager)
        {
        }
    }
}
