// Stand-in for the maker's Enterprise.Containers.Licensing (not available here): plain; the licensing engine and its server are not here.
using Enterprise.Common.Licensing;
using Enterprise.Common.Logging;
using Enterprise.Common.Services.ServiceProcessManagement;

namespace Enterprise.Containers.Licensing
{
    using System;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Configuration;
    using Enterprise.Configuration.Subsets.Miscellaneous;
    using Enterprise.Eka.Interfaces.Licensing;

    public abstract class LicensingCommonOutprocContainer : OutprocServiceLiteContainerBase<CommonOutprocServiceContainer>
    {
        protected LicensingCommonOutprocContainer(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, CommonOutprocServiceContainer commonOutprocContainer, string componentName, WellKnownAppInfoId appInfoId, Func<IConfigurationManager, ProxySettings> getProxySettings)
            : base(container, eagerObjectsInitializer, commonOutprocContainer)
        {
        }

        protected abstract Func<IConfigurationManager> ConfigurationManager { get; }
    }
}

namespace Enterprise.Containers.Licensing
{
    public class LicensingConsumptionContainer
    {
        public object LicensingStatusManager { get; set; }

        public object LicensingKeyDataProvider()
        {
            return default;
        }

        public object LicensingSettingsTransport()
        {
            return default;
        }

        public object LicensingStatusProvider()
        {
            return default;
        }

        public ILicensingStatusRefresher LicensingStatusRefresher()
        {
            return default;
        }
    }
}

namespace Enterprise.Containers.Licensing
{
    public class LicensingFacadeContainer
    {
        public LicensingFacadeContainer(Common.LiteContainer.ILiteContainerContentManager container, CommonOutprocServiceFacadeContainer commonContainer, System.Func<ISupportInformationLogger> value)
        {
        }

        public object LicensingPresentationService()
        {
            return default;
        }

        public object LicensingProvider()
        {
            return default;
        }

        public object LicensingService()
        {
            return default;
        }

        public object LicensingSettingsManager()
        {
            return default;
        }

        public object LoggerSelfDefenderService()
        {
            return default;
        }

        public IProcessServiceInstanceController ServiceInstanceController()
        {
            return default;
        }
    }
}
