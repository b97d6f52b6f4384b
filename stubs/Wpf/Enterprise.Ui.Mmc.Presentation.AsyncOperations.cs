// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.AsyncOperations (not available here): plain.
using Enterprise.Common.ActingUser;
using Enterprise.Common.Threading;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.InputServices;
using Enterprise.Ui.Mmc.Presentation.Services;
using Enterprise.Ui.Mmc.Presentation.TaskManaging;
using Ui.Mmc.Implementation.Commands;

namespace Enterprise.Ui.Mmc.Presentation.AsyncOperations
{
    public interface ITrackableAsyncOperationPerformer
    {
    }

    public class RemoteOperationTester
    {
        public RemoteOperationTester(SilentableUserNotifier silentableUserNotifier, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer)
        {
        }
    }
}

namespace Enterprise.Ui.Mmc.Presentation.AsyncOperations
{
    public class AsyncRemoteTaskOperator : global::Enterprise.Ui.Mmc.Presentation.TaskManaging.IAsyncRemoteTaskOperator
    {
        public AsyncRemoteTaskOperator(AsyncCommandExecuterFactory asyncCommandExecuterFactory, IRemoteTaskOperator remoteTaskOperator, IDelayedJobExecuter delayedJobExecuter, IUiJobExecuter uiJobExecuter)
        {
        }

        public void StartWatching()
        {
        }

        public void StopWatching()
        {
        }

        public void SetOperationResult(object opStatus)
        {
        }
    }

    public class SynchronousTrackableAsyncOperationPerformer
    {
        public SynchronousTrackableAsyncOperationPerformer(SilentableErrorPresenter silentableErrorPresenter)
        {
        }
    }
}

namespace Enterprise.Ui.Mmc.Presentation.AsyncOperations
{
    public class TrackableAsyncOperationPerformer : ITrackableAsyncOperationPerformer
    {
        public TrackableAsyncOperationPerformer(ModalWaitDialogProgressReporterFacility modalWaitDialogProgressReporterFacility, IJobExecuter jobExecuter, object silentableErrorPresenter)
        {
        }
    }
}

namespace Enterprise.Ui.Mmc.Presentation.AsyncOperations
{
    public class AsyncOperationPage : global::System.Windows.Controls.UserControl
    {
    }
}
