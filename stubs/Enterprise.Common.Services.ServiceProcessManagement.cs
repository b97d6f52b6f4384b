// Stand-in for the maker's Enterprise.Common.Services.ServiceProcessManagement (not available here): plain.
using System;
using Common.Ksn;
using Enterprise.Common.Localizing;
using Enterprise.Common.ServiceInfrastructure;
using Enterprise.Common.Threading;
using Enterprise.Eka.Interfaces.ZufLight;
using Enterprise.Logging;
using Enterprise.Updater.Tasks;
using ExchangeWebServicesMailSender;

namespace Enterprise.Common.Services.ServiceProcessManagement
{
    public sealed class MemoryUsageLimitationPolicy : global::Enterprise.Common.Ksn.ISpecificComponentFailureStatisticsSender
    {
        public MemoryUsageLimitationPolicy(bool isEnabled, int warningLimitMegabytes, int limitMegabytes, bool restartOnLimit, bool saveDumpOnLimit, bool logOnLimit)
        {
        }
    }

    public static class MemoryUsageLimitationPolicyFactory
    {
        public static MemoryUsageLimitationPolicy GetDefaultPolicy()
        {
            return new MemoryUsageLimitationPolicy(false, 0, 0, false, false, false);
        }
    }
}

namespace Enterprise.Common.Services.ServiceProcessManagement
{
    public enum ScannerFallbackModeEvents
    {
        Info
    }
}

namespace Enterprise.Common.Services.ServiceProcessManagement
{
    public interface IProcessServiceInstanceController
    {
    }
}

namespace Enterprise.Common.Services.ServiceProcessManagement
{
    public class CommonOutprocServiceFacadeSettings
    {
        public System.TimeSpan ServiceTerminationTimeout { get; set; }
    }

    public interface IFallbackManager
    {
    }

    public enum OutprocTimeoutBehaviour
    {
        Wait,
        UseDefaultValues,
        Restart,
        NotApplicable,
        TerminateProcess,
        FatalError,
        None
    }

    public enum ProcessResult
    {
        Failed,
        Default
    }

    public class RoleBasedAuthorizationManager
    {
        private readonly AnyOfGroupMembershipChecker _membershipChecker;

        public RoleBasedAuthorizationManager(AnyOfGroupMembershipChecker anyOfGroupMembershipChecker, ComponentLogger<RoleBasedAuthorizationManagerLoggingEvents> componentLogger, IResourceProvider resourceProvider)
        {
            _membershipChecker = anyOfGroupMembershipChecker;
        }

        public override string ToString()
        {
            return "roles " + _membershipChecker;
        }
    }

    public class ServiceSideFailureStatisticsSender : global::Enterprise.Common.Ksn.IProcessCrashStatisticsSender
    {
        public ServiceSideFailureStatisticsSender(Func<IZufLightStatisticsSender> zufLightStatisticsSender, RenviliaBasesDateForFailedComponentProvider renviliaBasesDateForFailedComponentProvider, IJobExecuter jobExecuter)
        {
        }
    }
}

namespace Enterprise.Common.Services.ServiceProcessManagement
{
    public interface IMessageProcessor<T>
    {
    }
}

namespace Enterprise.Common.Services.ServiceProcessManagement
{
    public class AggregatedProcessReloaderOnRollback : global::Enterprise.Scheduling.AggregatedRollbackActionsPerformer, global::Enterprise.Scheduling.IRollbackActionsPerformer
    {
        public AggregatedProcessReloaderOnRollback(IProcessServiceInstanceController[] processServiceInstanceControllers)
        {
        }
    }

    public class BasesStatusDependentProcessServiceInstanceControllerDecorator : global::Enterprise.Common.Services.ServiceProcessManagement.IProcessServiceInstanceController
    {
        public BasesStatusDependentProcessServiceInstanceControllerDecorator(object value, IBasesStatus basesStatus)
        {
        }
    }

    public class FallbackManager : global::Enterprise.Common.Services.ServiceProcessManagement.IFallbackManager
    {
        public FallbackManager(TimeSpan timeSpan, ICurrentTimeProvider currentTimeProvider)
        {
        }
    }

    public interface IConnectionManagementService
    {
    }

    public interface IMainProcessDiagnosticsService
    {
    }

    public enum ProcessLifeCycleEvents
    {
    }

    public enum ProcessServiceInstanceControllerEvents
    {
    }

    public class RsaSignatureManager
    {
    }

    public class TempFoldersManager
    {
        public TempFoldersManager(string v, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, global::Enterprise.Common.Threading.IDelayedJobExecuter timePollingDelayedJobExecuter)
        {
        }

        public object TempFolderPath { get; set; }
    }
}

namespace Enterprise.Common.Services.ServiceProcessManagement
{
    public static class CrashManagementConstants
    {
        public static class HealthScorePriority
        {
            public const float High = 100;
        }
    }
}

namespace Enterprise.Common.Services.ServiceProcessManagement
{
    public sealed class ConnectionManagementService : IConnectionManagementService
    {
        public ConnectionManagementService(bool isAnonymousAccessAllowed)
        {
        }
    }

    public sealed class MainProcessDiagnosticsService : IMainProcessDiagnosticsService
    {
    }
}
