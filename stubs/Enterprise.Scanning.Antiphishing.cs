// Stand-in for the maker's Enterprise.Scanning.Antiphishing (not available here): plain; the antiphishing engine is not here.
namespace Enterprise.Scanning.Antiphishing
{
    using System;
    using global::Common.Ksn;
    using Enterprise.Antiphishing.Interop;
    using Enterprise.Common.Ksn;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.Logging;
    using Enterprise.Configuration;
    using Enterprise.Containers;
    using Enterprise.Eka.Interfaces;
    using Enterprise.ObjectStore;
    using Enterprise.Scanning.Antiphishing.Wmuf;

    public sealed class AntiphishingScannerContainer
    {
        public AntiphishingScannerContainer(
            ILiteContainerContentManager container,
            CommonOutprocServiceContainer commonOutprocContainer,
            KsnProductInfo productInfo,
            string productVersion,
            Func<string> getBasesFolder,
            Func<string> getCacheFolder,
            Func<string> getPersistentQueueFolder,
            Func<AntiphishingKsnStatisticsPermissionChecker> statisticsPermissionChecker,
            Func<string, KpsnOverridableKsnPathProvider> createKsnPathProvider,
            Func<IKsnStateChangeNotifier> ksnStateChangeNotifier)
        {
            InfrastructureFacade = container.RegisterSingleton<IInfrastructureFacade>(() => new Enterprise.Eka.Interfaces.InfrastructureFacade());
            UrlNormalizer = container.RegisterSingleton(() => new UrlNormalizer());
        }

        public Func<IInfrastructureFacade> InfrastructureFacade { get; }

        public Func<UrlNormalizer> UrlNormalizer { get; }
    }

    public sealed class AntiphishingUrlCheckerFacade
    {
        public AntiphishingUrlCheckerFacade(IInfrastructureFacade infrastructureFacade)
        {
        }
    }

    public sealed class AntiphishingMailCheckerFacade
    {
        public AntiphishingMailCheckerFacade(IInfrastructureFacade infrastructureFacade)
        {
        }
    }

    public sealed class UrlCheckExceptionProcessor
    {
        public UrlCheckExceptionProcessor(ISupportInformationLogger supportInformationLogger, global::Enterprise.Common.Logging.IComponentLogger logger, MemoryLogFlusher memoryLogFlusher, bool alwaysSaveMemoryLog)
        {
        }
    }

    public sealed class AntiphishingUrlChecker
    {
        public AntiphishingUrlChecker(UrlCheckExceptionProcessor exceptionProcessor, AntiphishingUrlCheckerFacade facade, ISupportInformationLogger supportInformationLogger, UrlNormalizer urlNormalizer)
        {
        }
    }

    public sealed class MimePartsStorageReader
    {
        public MimePartsStorageReader(global::Enterprise.Common.Logging.IComponentLogger logger, IObjectStore objectStore)
        {
        }
    }

    public interface IAntiphishingMailChecker
    {
    }

    public sealed class AntiphishingMailChecker : IAntiphishingMailChecker
    {
        public AntiphishingMailChecker(UrlCheckExceptionProcessor exceptionProcessor, TimeSpan timeout, AntiphishingMailCheckerFacade facade, AntiphishingUrlChecker urlChecker, WmufUrlsChecker wmufUrlsChecker, MimePartsStorageReader mimePartsStorageReader, IObjectStore objectStore, global::Enterprise.Common.Logging.IComponentLogger logger)
        {
        }
    }

    public sealed class TestableAntiphishingMailCheckerDecorator : IAntiphishingMailChecker
    {
        public TestableAntiphishingMailCheckerDecorator(IAntiphishingMailChecker mailChecker)
        {
        }
    }

    public sealed class AntiphishingKsnTimeoutApplier
    {
        public AntiphishingKsnTimeoutApplier(IConfigurationManager configurationManager, global::Enterprise.Configuration.UpdateNotifications.ISubsetUpdatedEventRaiser subsetUpdatingNotifier, AntiphishingMailCheckerFacade facade)
        {
        }
    }
}

namespace Enterprise.Scanning.Antiphishing.Wmuf
{
    using Enterprise.Antiphishing.Interop;
    using Enterprise.Eka.Interfaces;

    public sealed class WmufUrlCheckerFacade
    {
        public WmufUrlCheckerFacade(IInfrastructureFacade infrastructureFacade)
        {
        }
    }

    public sealed class WmufUrlsChecker
    {
        public WmufUrlsChecker(Enterprise.Scanning.Antiphishing.UrlCheckExceptionProcessor exceptionProcessor, WmufUrlCheckerFacade facade, global::Enterprise.Common.Logging.IComponentLogger logger, UrlNormalizer urlNormalizer)
        {
        }
    }
}

namespace Enterprise.Scanning.Antiphishing
{
    public class AntiphishingMailCheckerAdapterForPool : global::Enterprise.Scanning.Antiphishing.IAntiphishingMailChecker
    {
        public AntiphishingMailCheckerAdapterForPool(object v1, System.TimeSpan timeSpan, object v2, Enterprise.Common.Logging.ISupportInformationLogger supportInformationLogger)
        {
        }
    }
}
