// Stand-in for the maker's Enterprise.Containers.Antivirus (not available here): plain; the antivirus engine is not here.
namespace Enterprise.Containers.Antivirus
{
    using System;
    using global::Common.Ksn;
    using Enterprise.Common.Ksn;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Common.Logging;
    using Enterprise.Eka.Interfaces;
    using Enterprise.Scanning.Antivirus;

    public sealed class AntivirusScannerContainer
    {
        public AntivirusScannerContainer(
            ILiteContainerContentManager container,
            CommonOutprocServiceContainer commonOutprocContainer,
            Func<IComponentIdAwareComponentLogger<MessageProcessorEvents>> logger,
            KsnProductInfo productInfo,
            string productVersion,
            Func<IAntivirusScanner, IAntivirusScanner> wrapScanner,
            string loggingComponentId,
            IEagerObjectsInitializer eagerObjectsInitializer,
            Func<AntivirusKsnStatisticsPermissionChecker> statisticsPermissionChecker,
            Func<string, KpsnOverridableKsnPathProvider> createKsnPathProvider,
            Func<IKsnStateChangeNotifier> ksnStateChangeNotifier)
        {
            InfrastructureFacade = container.RegisterSingleton<IInfrastructureFacade>(() => new Enterprise.Eka.Interfaces.InfrastructureFacade());
        }

        public Func<IInfrastructureFacade> InfrastructureFacade { get; }
    }
}
