/*
 * Builds the updater's out-of-process container: it registers the updater application name, a KSN
 * on/off switcher and a KSN statistics permission checker, then creates the UpdaterContainer with
 * product-specific settings and KSN folders, and adds a proxy settings updater that is queued for
 * eager initialization. The registrations refer to each other through fields assigned later in the
 * constructor, so their factories must not run before those fields are set. The static
 * CreateCommonOutprocContainer builds the common container this class takes.
 */
using System;
using System.Linq;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Services;

namespace Renvilia.Containers.Updater
{
    public sealed class UpdaterOutprocContainer : Enterprise.Containers.OutprocServiceLiteContainerBase<RenviliaOutprocServiceContainer>
    {
        private readonly Enterprise.Containers.Updater.UpdaterContainer _updaterContainer;
        private readonly Func<string> _updaterApplicationName;
        private readonly Func<Common.Ksn.RenviliaKsnStatisticsPermissionChecker> _renviliaKsnStatisticsPermissionChecker;

        public UpdaterOutprocContainer(
            ILiteContainerContentManager container,
            IEagerObjectsInitializer eagerObjectsInitializer,
            RenviliaOutprocServiceContainer commonOutprocContainer)
            : base(
                container,
                eagerObjectsInitializer,
                commonOutprocContainer)
        {
            this._updaterApplicationName = this.RegisterOverridableSingleton(() => this._updaterApplicationName, () => Common.Constants.UpdaterApplicationName);
            // Reads _updaterContainer and _renviliaKsnStatisticsPermissionChecker inside the
            // lambda; both are still unassigned here, so this factory must not run before the
            // constructor sets them below.
            var updaterKsnOnOffSwitcher = this.RegisterSingleton(() => new Common.Ksn.UpdaterKsnOnOffSwitcher(this._updaterContainer.UpdaterInfrastructure, this._renviliaKsnStatisticsPermissionChecker, this.CommonOutprocContainer.ConfigurationManager(), this.CommonOutprocContainer.SubsetUpdatingNotifier()));
            // The checker and the switcher reference each other only through delegates, which lets
            // the pair be registered without either instance existing yet.
            this._renviliaKsnStatisticsPermissionChecker = this.RegisterSingleton(() => new Common.Ksn.RenviliaKsnStatisticsPermissionChecker(updaterKsnOnOffSwitcher, this.CommonOutprocContainer.ComponentLogger()));
            this._updaterContainer = new Enterprise.Containers.Updater.UpdaterContainer(
                this.Container,
                this.EagerObjectsInitializer,
                this.CommonOutprocContainer,
                () => new Enterprise.UpdaterFacade.ProductSpecificUpdaterConfiguration(1168, new Version(Enterprise.Common.Helpers.AssemblyHelper.GetProductVersion()), this._updaterApplicationName(),
                    true),
                Enterprise.Common.Ksn.KsnProductInfo.Renvilia,
                Enterprise.Common.Helpers.AssemblyHelper.GetProductVersion(),
                this.CommonOutprocContainer.GetKsnConfigurationFolder,
                this.CommonOutprocContainer.GetKsnModuleCacheFolder,
                "pqueue\\updater",
                this._renviliaKsnStatisticsPermissionChecker,
                ksnDataPath => this.CommonOutprocContainer.CreateKpsnOverridableKsnPathProvider(ksnDataPath),
                () => this.CommonOutprocContainer.ServiceProvider().GetService<Enterprise.Common.Ksn.IKsnStateChangeNotifier>());
            var ekaProxySettingsApplier = this.RegisterSingleton(
                () => new Enterprise.Scanning.Common.Ksn.ProxySettingsUpdater(
                    this.CommonOutprocContainer.ConfigurationManager(),
                    this.CommonOutprocContainer.SubsetUpdatingNotifier(),
                    this._updaterContainer.UpdaterInfrastructure()));

            // Queues a call to the applier's factory with the eager initializer, so the proxy
            // settings updater is built without waiting for a consumer to request it.
            this.EagerObjectsInitializer.Add(() =>
                {
                    ekaProxySettingsApplier();
                });

            // Loads an optional container by type name, handing it the same container, eager
            // initializer and common outproc container.
            Common.Containers.OptionalContainerLoader.Load("Renvilia.Containers.ReactiveTests.Optional.Updater.UpdaterOutprocOptionalContainer", new object[] { this.Container, this.EagerObjectsInitializer, this.CommonOutprocContainer });
        }

        public static RenviliaOutprocServiceContainer CreateCommonOutprocContainer(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, bool shouldWriteOnlyErrors)
        {
            // The updater's common container uses the Updater name, a crash handler for the
            // EkaUpdater component and, through LINQ Union, the default monitored subset types
            // plus the proxy-invalidating subsets with duplicates removed.
            return new RenviliaOutprocServiceContainer(
                container,
                eagerObjectsInitializer,
                resourceProvider => Enterprise.Common.Localizing.ResourcesStringsResourceProviderHelper.GetString_Antispam_UnhandledException(resourceProvider),
                "Updater",
                Enterprise.Common.Ksn.ProcessCrashHandlerGetterFactory.Create(Enterprise.Eka.Interfaces.ZufLight.FailedComponentId.EkaUpdater),
                shouldWriteOnlyErrors,
                null,
                Common.Ksn.RenviliaKsnOnOffSwitcherBase.DefaultMonitoredSubsetTypes.Union(Enterprise.Scanning.Common.Ksn.ProxySettingsUpdater.ProxySettingsInvalidatingSubsets));
        }
    }
}
