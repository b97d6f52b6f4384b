// Stand-in for the maker's Enterprise.Common.Services.ServiceProcessManagement (not available here): plain.
using System;
using Common.Ksn;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.ServiceInfrastructure;
using Enterprise.Common.Threading;
using Enterprise.Common.Threading.TimePollingExecutor;
using Enterprise.Eka.Interfaces.ZufLight;
using Enterprise.Logging;
using Enterprise.Updater.Tasks;
using ExchangeWebServicesMailSender;

namespace Enterprise.Common.Services.ServiceProcessManagement
{
    public sealed class MemoryUsageLimitationPolicy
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
    }

    public interface IFallbackManager
    {
    }

    public interface IPersistenceManager
    {
    }

    public class OutprocTimeoutBehaviour
    {
        public static OutprocTimeoutBehaviour Wait { get; set; }
        public static OutprocTimeoutBehaviour UseDefaultValues { get; set; }
        public static OutprocTimeoutBehaviour Restart { get; set; }
        public static OutprocTimeoutBehaviour NotApplicable { get; set; }
        public static OutprocTimeoutBehaviour TerminateProcess { get; set; }
        public static OutprocTimeoutBehaviour FatalError { get; set; }
        public static OutprocTimeoutBehaviour None { get; set; }
    }

    public class ProcessResult
    {
        public static ProcessResult Failed { get; set; }
        public static ProcessResult Default { get; set; }
    }

    public class RoleBasedAuthorizationManager
    {
        public RoleBasedAuthorizationManager(AnyOfGroupMembershipChecker anyOfGroupMembershipChecker, ComponentLogger<RoleBasedAuthorizationManagerLoggingEvents> componentLogger, IResourceProvider resourceProvider)
        {
        }
    }

    public class ServiceSideFailureStatisticsSender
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
    public class AggregatedProcessReloaderOnRollback
    {
        public AggregatedProcessReloaderOnRollback(IProcessServiceInstanceController[] processServiceInstanceControllers)
        {
        }
    }

    public class BasesStatusDependentProcessServiceInstanceControllerDecorator
    {
        public BasesStatusDependentProcessServiceInstanceControllerDecorator(object value, IBasesStatus basesStatus)
        {
        }
    }

    public class FallbackManager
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
        public TempFoldersManager(string v, IComponentIdAwareComponentLogger componentIdAwareComponentLogger, TimePollingDelayedJobExecuter timePollingDelayedJobExecuter)
        {
        }

        public object TempFolderPath { get; set; }
    }
}

namespace Enterprise.Common.Services.ServiceProcessManagement
{
    public static class CrashManagementConstants
    {
        public static object HealthScorePriority { get; set; }
    }
}
