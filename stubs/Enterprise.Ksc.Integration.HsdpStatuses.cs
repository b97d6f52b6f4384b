// Stand-in for the maker's Enterprise.Ksc.Integration.HsdpStatuses (not available here): plain.
using Common.Dashboard;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Configuration;
using Enterprise.Ksc.Integration.KscApplicationProperties;

namespace Enterprise.Ksc.Integration.HsdpStatuses
{
    public interface IKscHsdpProvider
    {
    }

    public interface IRenviliaKscComponentsStatusProvider
    {
    }
}

namespace Enterprise.Ksc.Integration.HsdpStatuses
{
    public class RenviliaKscComponentsStatusProvider : global::Enterprise.Ksc.Integration.HsdpStatuses.IRenviliaKscComponentsStatusProvider
    {
        public RenviliaKscComponentsStatusProvider(IDashboardDataProvider dashboardDataProvider, IReactiveEventPublisher<KscApplicationInformationRequestEvents> reactiveEventPublisher)
        {
        }
    }

    public class RenviliaKscHsdpProvider : global::Enterprise.Ksc.Integration.HsdpStatuses.IKscHsdpProvider
    {
        public RenviliaKscHsdpProvider(RenviliaKscApplicationProblemsProvider renviliaKscApplicationProblemsProvider, IDashboardDataProvider dashboardDataProvider, IReactiveEventPublisher<KscApplicationInformationRequestEvents> reactiveEventPublisher, IConfigurationManager configurationManager)
        {
        }
    }
}
