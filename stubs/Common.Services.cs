// Stand-in for the maker's Common.Services (not available here): plain.
namespace Common.Services
{
    public interface IProviderFactory
    {
    }

    public class ServiceEventPublisher
    {
    }
}

namespace Common.Services
{
    public class AspectedServiceProviderFactory
    {
    }
}
