// Stand-in for the maker's Enterprise.Containers.Updater (not available here): plain; the bases updater is not here.
using Enterprise.UpdaterFacade.UpdaterServices;

namespace Enterprise.Containers.Updater
{
    using System;
    using global::Common.Ksn;
    using Enterprise.Common.Ksn;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Eka.Interfaces;
    using Enterprise.UpdaterFacade;

    public sealed class UpdaterContainer
    {
        public UpdaterContainer(
            ILiteContainerContentManager container,
            IEagerObjectsInitializer eagerObjectsInitializer,
            CommonOutprocServiceContainer commonOutprocContainer,
            Func<ProductSpecificUpdaterConfiguration> getConfiguration,
            KsnProductInfo productInfo,
            string productVersion,
            Func<string> getKsnConfigurationFolder,
            Func<string> getKsnModuleCacheFolder,
            string persistentQueueFolder,
            Func<RenviliaKsnStatisticsPermissionChecker> statisticsPermissionChecker,
            Func<string, KpsnOverridableKsnPathProvider> createKsnPathProvider,
            Func<IKsnStateChangeNotifier> ksnStateChangeNotifier)
        {
            UpdaterInfrastructure = container.RegisterSingleton<IInfrastructureFacade>(() => new Enterprise.Eka.Interfaces.InfrastructureFacade());
        }

        public Func<IInfrastructureFacade> UpdaterInfrastructure { get; }
    }
}

namespace Enterprise.Containers.Updater
{
    public class AntivirusUpdaterContainer
    {
        public AntivirusUpdaterContainer(Common.LiteContainer.ILiteContainerContentManager container, System.Func<UpdaterServiceArguments> value)
        {
        }

        public object AntivirusBasesOperations()
        {
            return default;
        }

        public object AntivirusUpdaterService()
        {
            return default;
        }
    }
}
