// Stand-in for the maker's Common.Licensing (not available here): plain; the licensing notification tasks hand the licensing status on to their notifiers.
using Common.Notifications;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Scheduling.Remote;
using Enterprise.Updater.Tasks.UpdaterTransactions;

namespace Common.Licensing
{
    public class AggregatedBasesSmokeTester
    {
        public AggregatedBasesSmokeTester(IBasesSmokeTester[] basesSmokeTesters, global::Enterprise.Common.Logging.IComponentLogger currentAntivirusBasesSmokeTesterLogger)
        {
        }
    }

    public enum AggregatedBasesSmokeTesterEvents
    {
    }

    public enum BasesBackuperEvents
    {
    }

    public interface ILicensingNotificationTask : Enterprise.Scheduling.ITask
    {
        void Run();

        void Enterprise.Scheduling.ITask.Execute(Enterprise.Updater.Tasks.UpdaterTransactions.TaskStartReason taskStartReason) => Run();
    }

    public class LicensingBlacklistedTask : global::Enterprise.Scheduling.ITask
    {
        public LicensingBlacklistedTask(INotifier notifier, object v, IProgressReporter updater, IResourceProvider resourceProvider)
        {
        }
    }

    public class PrefixingComponentLogger
    {
        public PrefixingComponentLogger(global::Enterprise.Common.Logging.IComponentLogger componentLogger, string v)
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
    using System.Collections.Generic;
    using global::Configuration.SecurityForExchange.Notifications;
    using Enterprise.Common;
    using Enterprise.Common.Licensing;
    using Enterprise.Configuration.Subsets.Licensing;
    using Enterprise.Eka.Interfaces.Licensing;
    using Enterprise.Notifications;

    /// <summary>A scheduled licensing notification: it hands the licensing status on to its notifier.</summary>
    public abstract class LicensingNotificationTask : ILicensingNotificationTask
    {
        private readonly INotifier _notifier;
        private readonly ILicensingStatusProvider _licensingStatusProvider;

        protected LicensingNotificationTask(INotifier notifier, ILicensingStatusProvider licensingStatusProvider)
        {
            _notifier = notifier;
            _licensingStatusProvider = licensingStatusProvider;
        }

        public INotificationListSubset5 NotificationsSubset { get; set; }

        public void Run()
        {
            _notifier.Notify(new StatusValues(_licensingStatusProvider.GetLicensingStatusInfo()));
        }

        private sealed class StatusValues : IEntityValueProvider
        {
            private readonly LicensingStatusInfo2 _status;

            public StatusValues(LicensingStatusInfo2 status)
            {
                _status = status;
            }

            public IDictionary<string, string> GetValues()
            {
                var key = _status.ActiveKey;
                return new Dictionary<string, string>
                {
                    { "EXPIRATION_DATE", key == null ? string.Empty : key.LicenseExpirationDate.ToString("yyyy-MM-dd") },
                    { "EXPIRATION_DAYS", string.Empty },
                    { "LICENSE_NUMBER", key == null ? string.Empty : key.SerialNumber },
                    { "TICKET_UPDATE_ERROR", string.Empty }
                };
            }
        }
    }

    public sealed class LicensingExpirationTask : LicensingNotificationTask
    {
        public LicensingExpirationTask(INotifier notifier, ILicensingStatusProvider licensingStatusProvider, IResourceProvider resourceProvider)
            : base(notifier, licensingStatusProvider)
        {
        }
    }

    public sealed class LicensingOutdatedTask : LicensingNotificationTask
    {
        public LicensingOutdatedTask(INotifier notifier, ILicensingStatusProvider licensingStatusProvider, IResourceProvider resourceProvider)
            : base(notifier, licensingStatusProvider)
        {
        }
    }

    public sealed class LicenseNotInstalledNotificationTask : LicensingNotificationTask
    {
        public LicenseNotInstalledNotificationTask(INotifier notifier, ILicensingStatusProvider licensingStatusProvider, IResourceProvider resourceProvider)
            : base(notifier, licensingStatusProvider)
        {
        }
    }

    public sealed class LicensingTicketUpdateFailedTask : LicensingNotificationTask
    {
        public LicensingTicketUpdateFailedTask(INotifier notifier, ILicensingStatusProvider licensingStatusProvider, IResourceProvider resourceProvider)
            : base(notifier, licensingStatusProvider)
        {
        }

        public IActivationTicketRefreshStatusSubset ActivationTicketRefreshStatus { get; set; }
    }

    public sealed class LicensingTicketExpirationTask : LicensingNotificationTask
    {
        public LicensingTicketExpirationTask(INotifier notifier, ILicensingStatusProvider licensingStatusProvider, ICurrentTimeProvider currentTimeProvider, IResourceProvider resourceProvider, global::Enterprise.Common.Logging.IComponentLogger logger)
            : base(notifier, licensingStatusProvider)
        {
        }

        public IActivationTicketRefreshStatusSubset ActivationTicketRefreshStatus { get; set; }
    }
}
