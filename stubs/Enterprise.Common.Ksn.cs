// Stand-in for the maker's Enterprise.Common.Ksn (not available here): plain; the KSN cloud is not here.
using Enterprise.Common.Services.ServiceProcessManagement;

namespace Enterprise.Common.Ksn
{
    using Enterprise.Eka.Interfaces.ZufLight;

    public enum KsnProductInfo
    {
        Renvilia
    }

    public interface IKsnStateChangeNotifier
    {
    }

    public sealed class ProcessCrashHandlerGetter
    {
        public ProcessCrashHandlerGetter(FailedComponentId? componentId)
        {
        }
    }

    public static class ProcessCrashHandlerGetterFactory
    {
        public static ProcessCrashHandlerGetter Create(FailedComponentId componentId)
        {
            return new ProcessCrashHandlerGetter(componentId);
        }

        public static ProcessCrashHandlerGetter CreateEmpty()
        {
            return new ProcessCrashHandlerGetter(null);
        }
    }

    public sealed class KpsnPathProvider
    {
    }

    public sealed class KpsnOverridableKsnPathProvider
    {
        public KpsnOverridableKsnPathProvider(string ksnDataPath, KpsnPathProvider kpsnPathProvider, KsnProductInfo productInfo)
        {
        }
    }
}

namespace Enterprise.Common.Ksn
{
    public interface ISpecificComponentFailureStatisticsSender
    {
    }

    public interface IProcessCrashStatisticsSender
    {
    }
}

namespace Enterprise.Common.Ksn
{
    public class SpecificComponentFailureStatisticsSender : global::Enterprise.Common.Ksn.ISpecificComponentFailureStatisticsSender
    {
        public SpecificComponentFailureStatisticsSender(ServiceSideFailureStatisticsSender serviceSideFailureStatisticsSender, Eka.Interfaces.ZufLight.FailedComponentId antiphishing)
        {
        }
    }
}
