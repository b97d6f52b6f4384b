// Stand-in for the maker's Enterprise.Notifications.Providers (not available here): plain.
namespace Enterprise.Notifications.Providers
{
    public class EnvironmentEntityProvider
    {
    }

    public interface IInterceptorSpecificInformationProvider
    {
    }

    public class ReportBuilderProvider
    {
    }
}

namespace Enterprise.Notifications.Providers
{
    public class EmptyEntitiesProvider
    {
    }

    public class TicksCountProvider
    {
    }
}
