// Stand-in for the maker's Enterprise.Common.OutprocInfrastructure (not available here): plain; the reload contract of the outproc controllers (no engine processes here).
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
    public class PdkOutprocControllersReloader
    {
    }
}
