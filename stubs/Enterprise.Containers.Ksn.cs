// Stand-in for the maker's Enterprise.Containers.Ksn (not available here): plain; the KSN engine is not here.
using Enterprise.Common.Logging;
using Enterprise.Eka.Interfaces.ZufLight;

namespace Enterprise.Containers.Ksn
{
    using System;
    using global::Common.Ksn;
    using Enterprise.Common.Ksn;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Eka.Interfaces;

    public sealed class KsnContainer
    {
        public KsnContainer(
            ILiteContainerContentManager container,
            CommonOutprocServiceContainer commonOutprocContainer,
            KsnProductInfo productInfo,
            string productVersion,
            Func<RenviliaKsnStatisticsPermissionChecker> statisticsPermissionChecker,
            Func<string> getConfigurationFolder,
            Func<string> getModuleCacheFolder,
            string persistentQueueFolder,
            Func<string, KpsnOverridableKsnPathProvider> createKsnPathProvider)
        {
            InfrastructureFacade = container.RegisterSingleton<IInfrastructureFacade>(() => new Enterprise.Eka.Interfaces.InfrastructureFacade());
        }

        public Func<IInfrastructureFacade> InfrastructureFacade { get; }

        public static LoggerEventRegistryPopulation PopulateLoggerEventRegistry()
        {
            return new LoggerEventRegistryPopulation();
        }
    }
}

namespace Enterprise.Containers.Ksn
{
    public class KsnFacadeContainer
    {
        public KsnFacadeContainer(Common.LiteContainer.ILiteContainerContentManager container, CommonOutprocServiceFacadeContainer outprocServiceFacadeContainer, System.Func<ISupportInformationLogger> value)
        {
        }

        public IZufLightStatisticsSender ZufLightStatisticsSender()
        {
            return default;
        }

        public object KsnUsageStatisticsSender()
        {
            return default;
        }
    }
}

namespace Enterprise.Containers.Ksn
{
    /// <summary>Adds the KSN events to an event registry when raised; the catalogue here already holds them.</summary>
    public sealed class LoggerEventRegistryPopulation
    {
        public void Raise(global::Common.Logging.EventRegistry eventRegistry)
        {
        }
    }
}
