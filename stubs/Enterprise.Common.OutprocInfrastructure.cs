// Stand-in for the maker's Enterprise.Common.OutprocInfrastructure (not available here): plain; the reload contract of the outproc controllers (no engine processes here).
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;

namespace Enterprise.Common.OutprocInfrastructure
{
    public interface IOutprocControllersReloader
    {
        void ReloadControllers(string controllerId);
    }

    public static class StaticConfiguration
    {
        public static class AS
        {
            public const string BasesControllerId = "AntispamBases";
        }
    }
}

namespace Enterprise.Common.OutprocInfrastructure
{
    public class PdkOutprocControllersReloader : global::Enterprise.Common.OutprocInfrastructure.IOutprocControllersReloader
    {
        public PdkOutprocControllersReloader(IProcessServiceInstanceController processServiceInstanceController1, IProcessServiceInstanceController processServiceInstanceController2, IProcessServiceInstanceController processServiceInstanceController3, IReadWriteGuard readWriteGuard1, object value, IReadWriteGuard readWriteGuard2, IProcessServiceInstanceController processServiceInstanceController4, IProcessServiceInstanceController processServiceInstanceController5, IProcessServiceInstanceController processServiceInstanceController6)
        {
        }

        public void ReloadControllers(string controllerId)
        {
        }
    }
}
