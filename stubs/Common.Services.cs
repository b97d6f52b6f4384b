// Stand-in for the maker's Common.Services (not available here): plain; the service event publisher raises what the host publishes.
using Enterprise.Common.Aop;
using Enterprise.Configuration;
using Enterprise.Logging;

namespace Common.Services
{
    public interface IProviderFactory
    {
        IProvider GetProvider(string serverName);
    }

    public class ServiceEventPublisher
    {
        public event System.EventHandler ServiceStopped;
        public event System.EventHandler ServiceStarted;

        // Called by the service host when the service has started or is stopping.
        public void PublishServiceStarted()
        {
            ServiceStarted?.Invoke(this, System.EventArgs.Empty);
        }

        public void PublishServiceStopped()
        {
            ServiceStopped?.Invoke(this, System.EventArgs.Empty);
        }
    }
}

namespace Common.Services
{
    public class AspectedServiceProviderFactory : global::Common.Services.IProviderFactory
    {
        private readonly DisposableProviderFactoryAdapter _disposableProviderFactoryAdapter;

        public AspectedServiceProviderFactory(DisposableProviderFactoryAdapter disposableProviderFactoryAdapter, AspectApplier aspectApplier)
        {
            _disposableProviderFactoryAdapter = disposableProviderFactoryAdapter;
        }

        public IProvider GetProvider(string serverName)
        {
            return _disposableProviderFactoryAdapter.GetProvider(serverName);
        }
    }
}
