/*
 * Sets up the container for the out-of-process licensing service. The constructor gives the base
 * licensing container a component name, the application id and a proxy-settings getter, then
 * points ConfigurationManager at the service container's writable configuration manager. The
 * static CreateCommonOutprocContainer builds the kind of RenviliaOutprocServiceContainer that this
 * constructor takes.
 */
namespace Renvilia.Containers.Licensing
{
    using Enterprise.Common.Logging;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Configuration;
    using Enterprise.Configuration.Subsets.Miscellaneous;
    using Enterprise.Containers;
    using Enterprise.Eka.Interfaces;
    using Enterprise.Eka.Interfaces.Licensing;
    using Enterprise.Scanning.Common.Ksn;

    using Enterprise.Common.Ksn;
    using Enterprise.Common.Localizing;
    using Enterprise.Common.Services.ServiceProcessManagement;

    using Enterprise.Eka.Interfaces.ZufLight;

    public sealed class LicensingOutprocContainer : Enterprise.Containers.Licensing.LicensingCommonOutprocContainer
    {
        public LicensingOutprocContainer(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, RenviliaOutprocServiceContainer renviliaOutprocServiceContainer)
            : base(
                container,
                eagerObjectsInitializer,
                renviliaOutprocServiceContainer,
                "Licensing",
                WellKnownAppInfoId.Renvilia,
                GetProxySettings)
        {
            // The base constructor has already returned when this line runs. Until then
            // ConfigurationManager returns null, so base construction cannot obtain a manager
            // through it.
            ConfigurationManager = renviliaOutprocServiceContainer.ServerInProfileWritableConfigurationManager;
        }

        public static RenviliaOutprocServiceContainer CreateCommonOutprocContainer(
            ILiteContainerContentManager container, 
            IEagerObjectsInitializer eagerObjectsInitializer, 
            bool shouldWriteOnlyErrors)
        {
            // The container gets a resource lookup for the unhandled-exception message and a crash
            // handler bound to FailedComponentId.Licensing. The proxy settings type and the proxy
            // login and password subset types are passed as confidentialSettingNames.
            return new RenviliaOutprocServiceContainer(
                container,
                eagerObjectsInitializer,
                resourceProvider => resourceProvider.GetString_Antispam_UnhandledException(),
                "Licensing",
                ProcessCrashHandlerGetterFactory.Create(FailedComponentId.Licensing),
                shouldWriteOnlyErrors,
                confidentialSettingNames: new[] { typeof(IProxySettings2), typeof(IProxyAuthenticationLoginSubset), typeof(IProxyAuthenticationPasswordSubset) });
        }

        protected override System.Func<IConfigurationManager> ConfigurationManager { get; }

        /// <summary>
        /// This is passed to the base constructor as a method group, and it builds proxy settings
        /// from whatever configuration manager the base supplies.
        /// </summary>
        private static ProxySettings GetProxySettings(IConfigurationManager configurationManager)
        {
            return ProxySettingsFactory.Create(configurationManager, false);
        }
    }
}
