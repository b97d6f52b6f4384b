// Stand-in for the maker's Common.Services (not available here): plain.
using Enterprise.Common.Aop;
using Enterprise.Logging;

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
        public AspectedServiceProviderFactory(DisposableProviderFactoryAdapter disposableProviderFactoryAdapter, AspectApplier aspectApplier)
        {
        }
    }
}
