// Stand-in for the maker's Enterprise.Common.Services (not available here): a small working replacement; the service provider hands out a service published in this process, otherwise a plain stand-in of the contract.
namespace Enterprise.Common.Services
{
    using System;
    using System.Reflection;
    using Enterprise.Common.ServiceInfrastructure;

    public interface IWcfServiceProvider
    {
        T GetService<T>() where T : class;
    }

    public sealed class PublishedServicesProvider : IWcfServiceProvider, global::Enterprise.Configuration.IDisposableServiceProvider
    {
        public T GetService<T>() where T : class
        {
            return (T)PublishedServicesRegistry.Find(typeof(T)) ?? PlainService.Create<T>();
        }
    }

    /// <summary>A plain stand-in of a remote contract: every call does nothing and returns the default.</summary>
    public class PlainService : DispatchProxy
    {
        public static T Create<T>() where T : class
        {
            return DispatchProxy.Create<T, PlainService>();
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var returnType = targetMethod.ReturnType;
            return returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
        }
    }
}

namespace Enterprise.Common.Services
{
    public enum RemoteProviderEvent
    {
        ServiceStarted,
        ServiceStopped
    }
}

namespace Enterprise.Common.Services
{
    public class ProcessServiceInstanceControllerStub : global::Enterprise.Common.Services.ServiceProcessManagement.IProcessServiceInstanceController
    {
    }
}
