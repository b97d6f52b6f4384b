// Stand-in for the maker's Common.Ksn (not available here): plain; the KSN cloud is not here.
using Common.Emailing;
using Enterprise.Common;
using Enterprise.Common.Localizing;

namespace Common.Ksn
{
    using System;
    using System.Collections.Generic;
    using Enterprise.Configuration;
    using Enterprise.Eka.Interfaces;

    public abstract class RenviliaKsnOnOffSwitcherBase
    {
        public static readonly IEnumerable<Type> DefaultMonitoredSubsetTypes = Type.EmptyTypes;

        protected RenviliaKsnOnOffSwitcherBase(Func<IInfrastructureFacade> infrastructureFacade, IConfigurationManager configurationManager, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser subsetUpdatingNotifier)
        {
        }
    }

    public sealed class KsnSenderOnOffSwitcher : RenviliaKsnOnOffSwitcherBase
    {
        public KsnSenderOnOffSwitcher(Func<IInfrastructureFacade> infrastructureFacade, Func<RenviliaKsnStatisticsPermissionChecker> permissionChecker, IConfigurationManager configurationManager, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser subsetUpdatingNotifier)
            : base(infrastructureFacade, configurationManager, subsetUpdatingNotifier)
        {
        }
    }

    public sealed class UpdaterKsnOnOffSwitcher : RenviliaKsnOnOffSwitcherBase
    {
        public UpdaterKsnOnOffSwitcher(Func<IInfrastructureFacade> infrastructureFacade, Func<RenviliaKsnStatisticsPermissionChecker> permissionChecker, IConfigurationManager configurationManager, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser subsetUpdatingNotifier)
            : base(infrastructureFacade, configurationManager, subsetUpdatingNotifier)
        {
        }
    }

    public sealed class AntivirusKsnOnOffSwitcher : RenviliaKsnOnOffSwitcherBase
    {
        public static readonly IEnumerable<Type> MonitoredSubsetTypes = Type.EmptyTypes;

        public AntivirusKsnOnOffSwitcher(Func<IInfrastructureFacade> infrastructureFacade, Func<AntivirusKsnStatisticsPermissionChecker> permissionChecker, IConfigurationManager configurationManager, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser subsetUpdatingNotifier)
            : base(infrastructureFacade, configurationManager, subsetUpdatingNotifier)
        {
        }
    }

    public sealed class AntiphishingKsnOnOffSwitcher : RenviliaKsnOnOffSwitcherBase
    {
        public static readonly IEnumerable<Type> MonitoredSubsetTypes = Type.EmptyTypes;

        public AntiphishingKsnOnOffSwitcher(Func<IInfrastructureFacade> infrastructureFacade, Func<AntiphishingKsnStatisticsPermissionChecker> permissionChecker, IConfigurationManager configurationManager, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser subsetUpdatingNotifier)
            : base(infrastructureFacade, configurationManager, subsetUpdatingNotifier)
        {
        }
    }

    public class KsnStatisticsPermissionChecker
    {
        public KsnStatisticsPermissionChecker(Func<RenviliaKsnOnOffSwitcherBase> onOffSwitcher, global::Enterprise.Common.Logging.IComponentLogger logger)
        {
        }
    }

    public sealed class RenviliaKsnStatisticsPermissionChecker : KsnStatisticsPermissionChecker
    {
        public RenviliaKsnStatisticsPermissionChecker(Func<RenviliaKsnOnOffSwitcherBase> onOffSwitcher, global::Enterprise.Common.Logging.IComponentLogger logger)
            : base(onOffSwitcher, logger)
        {
        }
    }

    public sealed class AntivirusKsnStatisticsPermissionChecker : KsnStatisticsPermissionChecker
    {
        public AntivirusKsnStatisticsPermissionChecker(Func<AntivirusKsnOnOffSwitcher> onOffSwitcher, global::Enterprise.Common.Logging.IComponentLogger logger)
            : base(onOffSwitcher, logger)
        {
        }
    }

    public sealed class AntiphishingKsnStatisticsPermissionChecker : KsnStatisticsPermissionChecker
    {
        public AntiphishingKsnStatisticsPermissionChecker(Func<AntiphishingKsnOnOffSwitcher> onOffSwitcher, global::Enterprise.Common.Logging.IComponentLogger logger)
            : base(onOffSwitcher, logger)
        {
        }
    }
}

namespace Common.Ksn
{
    public class KsnStateChangeNotifier : global::Enterprise.Common.Ksn.IKsnStateChangeNotifier
    {
        public KsnStateChangeNotifier(IResourceProvider resourceProvider, IAsyncEmailSender asyncEmailSender, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, ICurrentTimeProvider currentTimeProvider, System.TimeSpan timeSpan, Enterprise.Configuration.IConfigurationManager configurationManager)
        {
        }

        public object EmailSendingSettings { get; set; }
        public object NotificationListSubset { get; set; }
        public object LicensingStatusSubset { get; set; }
        public object KsnCloudSettingsSubset { get; set; }
        public object KsnNotificatedStateSubset { get; set; }
    }
}

namespace Common.Ksn
{
    public class NullSpecificComponentFailureStatisticsSender : global::Enterprise.Common.Ksn.ISpecificComponentFailureStatisticsSender
    {
    }

    public class RenviliaBasesDateForFailedComponentProvider
    {
        public RenviliaBasesDateForFailedComponentProvider(Enterprise.Configuration.IConfigurationManager configurationManager)
        {
        }
    }
}
