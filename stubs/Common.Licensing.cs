// Stand-in for the maker's Common.Licensing (not available here): plain.
using Common.Notifications;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Logging;
using Enterprise.Scheduling.Remote;
using Enterprise.Updater.Tasks.UpdaterTransactions;

namespace Common.Licensing
{
    public class AggregatedBasesSmokeTester
    {
        public AggregatedBasesSmokeTester(IBasesSmokeTester[] basesSmokeTesters, IComponentLogger currentAntivirusBasesSmokeTesterLogger)
        {
        }
    }

    public enum AggregatedBasesSmokeTesterEvents
    {
    }

    public enum BasesBackuperEvents
    {
    }

    public interface ILicensingNotificationTask
    {
    }

    public class LicensingBlacklistedTask : global::Enterprise.Scheduling.ITask
    {
        public LicensingBlacklistedTask(INotifier notifier, object v, IProgressReporter updater, IResourceProvider resourceProvider)
        {
        }
    }

    public class PrefixingComponentLogger
    {
        public PrefixingComponentLogger(IComponentLogger componentLogger, string v)
        {
        }
    }

    public class TerminalBaseProperties
    {
        public TerminalBaseProperties(IReadWriteGuard readWriteGuard, object v1, string v2)
        {
        }
    }
}

namespace Common.Licensing
{
    public class LicensingExpirationTask
    {
        public object NotificationsSubset { get; set; }
    }

    public class LicensingOutdatedTask
    {
    }

    public class LicensingTicketExpirationTask
    {
        public object NotificationsSubset { get; set; }
        public object ActivationTicketRefreshStatus { get; set; }
    }

    public class LicensingTicketUpdateFailedTask
    {
        public object NotificationsSubset { get; set; }
        public object ActivationTicketRefreshStatus { get; set; }
    }
}
