// Stand-in for the maker's Enterprise.Ui.Mmc.Api (not available here): plain.
using Enterprise.Common.Threading.TimePollingExecutor;
using Enterprise.Configuration.UpdateNotifications;

namespace Enterprise.Ui.Mmc.Api
{
    public class MmcSubsetsPeriodicReloader
    {
        public MmcSubsetsPeriodicReloader(SubsetUpdatingNotifier subsetUpdatingNotifier, TimePollingDelayedJobExecuter timePollingDelayedJobExecuter)
        {
        }
    }
}
