// Stand-in for the maker's Enterprise.Containers.Licensing (not available here): plain; the licensing engine and its server are not here.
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
    }
}

namespace Enterprise.Containers.Licensing
{
    public class LicensingFacadeContainer
    {
    }
}
