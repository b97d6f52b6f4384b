// Stand-in for the maker's Enterprise.Scheduling.Remote (not available here): plain.
using Enterprise.Configuration;

namespace Enterprise.Scheduling.Remote
{
    public class RemoteTaskOperator : global::Enterprise.Ui.Mmc.Presentation.TaskManaging.IRemoteTaskOperator
    {
        public RemoteTaskOperator(string v, IRemoteTaskManager remoteTaskManager)
        {
        }
    }
}

namespace Enterprise.Scheduling.Remote
{
    public class AntispamUpdaterDefaultScheduleBuilder
    {
        public AntispamUpdaterDefaultScheduleBuilder(SubsetTypeManager subsetTypeManager)
        {
        }

        public object Build()
        {
            return default;
        }
    }

    public class AntivirusUpdaterDefaultScheduleBuilder
    {
        public AntivirusUpdaterDefaultScheduleBuilder(SubsetTypeManager subsetTypeManager)
        {
        }

        public object Build()
        {
            return default;
        }
    }
}
