// Stand-in for the maker's Enterprise.Ksc.Integration.HsdpStatuses (not available here): plain.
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
    public class RenviliaKscComponentsStatusProvider
    {
    }

    public class RenviliaKscHsdpProvider
    {
    }
}
