// Stand-in for the maker's Enterprise.Common.Services.ServiceProcessManagement (not available here): plain.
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
    }

    public class ProcessResult
    {
    }

    public class RoleBasedAuthorizationManager
    {
    }

    public class ServiceSideFailureStatisticsSender
    {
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
    }

    public class BasesStatusDependentProcessServiceInstanceControllerDecorator
    {
    }

    public class FallbackManager
    {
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
    }
}
