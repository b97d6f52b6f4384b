// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.TaskManaging (not available here): plain.
using Common.Scheduling;

namespace Enterprise.Ui.Mmc.Presentation.TaskManaging
{
    public class ContentPresenterEventManager : global::Enterprise.Ui.Mmc.Presentation.AttachedBehaviour.AttachedEvents.IContentPresenterEventSource
    {
        public void OnContentShowing()
        {
        }

        public void OnContentHiding()
        {
        }
    }

    public interface IAsyncRemoteTaskOperator
    {
        void StartWatching();
        void StopWatching();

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
