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
        public int ServiceStopped { get; set; }
        public int ServiceStarted { get; set; }
    }
}

namespace Common.Services
{
    public class AspectedServiceProviderFactory : global::Common.Services.IProviderFactory
    {
        public AspectedServiceProviderFactory(DisposableProviderFactoryAdapter disposableProviderFactoryAdapter, AspectApplier aspectApplier)
        {
        }
    }
}
