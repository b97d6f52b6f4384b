// Stand-in for the maker's Enterprise.Common.ServiceInfrastructure (not available here): a small working replacement; published services go to the process's registry and are logged as "published <contract>".
using Common;
using Enterprise.Common.Services.ServiceProcessManagement;

namespace Enterprise.Common.ServiceInfrastructure
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using Enterprise.Common.Aop;
    using Enterprise.Common.Logging;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Common.Services.Wcf;

    public sealed class PublishedService
    {
        private PublishedService(Type serviceInterfaceType, object serviceInstance)
        {
            ServiceInterfaceType = serviceInterfaceType;
            ServiceInstance = serviceInstance;
        }

        public Type ServiceInterfaceType { get; }

        public object ServiceInstance { get; }

        public static PublishedService CreatePublishedService<T>(T serviceInstance, bool isSingleInstance = true, bool isConcurrent = true) where T : class
        {
            return new PublishedService(typeof(T), serviceInstance);
        }

        public static PublishedService CreatePublishedService(object serviceInstance, Type serviceInterfaceType, bool useNewLoggingAspectSchema)
        {
            return new PublishedService(serviceInterfaceType, serviceInstance);
        }
    }

    /// <summary>The services this process published, by contract.</summary>
    public static class PublishedServicesRegistry
    {
        private static readonly ConcurrentDictionary<Type, object> Services = new ConcurrentDictionary<Type, object>();

        public static void Publish(PublishedService service, string security, Func<IComponentLogger> logger)
        {
            Services[service.ServiceInterfaceType] = service.ServiceInstance;
            logger().Write(EventSeverity.Information, "published " + service.ServiceInterfaceType.Name + " (" + security + ")");
        }

        public static object Find(Type contract)
        {
            object instance;
            return Services.TryGetValue(contract, out instance) ? instance : null;
        }
    }

    public static class ServicePublishingExtensions
    {
        public static void PublishServices(
            this ILiteContainerContentManager container,
            Func<IEnumerable<PublishedService>> getServices,
            IEagerObjectsInitializer eagerObjectsInitializer,
            Func<IAspectApplier> aspectApplier,
            Func<IComponentLogger> logger,
            WcfServicePipeSecurityType securityType = WcfServicePipeSecurityType.System,
            EventSeverity errorSeverity = EventSeverity.Error)
        {
            eagerObjectsInitializer.Add(() =>
            {
                foreach (var service in getServices())
                {
                    PublishedServicesRegistry.Publish(service, securityType.ToString(), logger);
                }
            });
        }
    }
}

namespace Enterprise.Common.ServiceInfrastructure
{
    public enum WatchdogLifeCycleLoggerEvents
    {
        Started,
        Stopped,
        OperationReturnedUnexpectedResult
    }

    public enum RoleBasedAuthorizationManagerLoggingEvents
    {
        FileAccessDenied
    }
}

namespace Enterprise.Common.ServiceInfrastructure
{
    public class WcfServicesPublisher
    {
        public WcfServicesPublisher(System.Collections.Generic.IEnumerable<PublishedService> enumerable, WatchdogPipelineEndpointDescriber watchdogPipelineEndpointDescriber)
            : this(enumerable, watchdogPipelineEndpointDescriber, new global::Enterprise.Logging.ComponentLogger("Kernel"), null)
        {
        }

        public WcfServicesPublisher(System.Collections.Generic.IEnumerable<PublishedService> enumerable, WatchdogPipelineEndpointDescriber watchdogPipelineEndpointDescriber, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, RoleBasedAuthorizationManager roleBasedAuthorizationManager)
            : this(enumerable, (object)watchdogPipelineEndpointDescriber, componentIdAwareComponentLogger, roleBasedAuthorizationManager, Logging.EventSeverity.Error)
        {
        }

        /// <summary>Publishes the services at once, each with its endpoint and the roles allowed to call it.</summary>
        public WcfServicesPublisher(object value, object watchdogTcpEndpointDescriber, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, RoleBasedAuthorizationManager roleBasedAuthorizationManager, Logging.EventSeverity information)
        {
            var security = watchdogTcpEndpointDescriber + (roleBasedAuthorizationManager == null ? "" : ", " + roleBasedAuthorizationManager);
            foreach (var service in (System.Collections.Generic.IEnumerable<PublishedService>)value)
            {
                PublishedServicesRegistry.Publish(service, security, () => componentIdAwareComponentLogger);
            }
        }
    }
}
