// Stand-in for the maker's Enterprise.Scheduling.Remote (not available here): plain.
namespace Enterprise.Scheduling.Remote
{
    public class RemoteTaskOperator : global::Enterprise.Ui.Mmc.Presentation.TaskManaging.IRemoteTaskOperator
    {
        public RemoteTaskOperator(string v, IRemoteTaskManager remoteTaskManager)
        {
        }
    }
}
