/*
 * Builds the objects of the KSN out-of-process service on top of a common outproc container. A KSN
 * sender on/off switcher and a statistics permission checker each get the other only as a
 * delegate. A KsnContainer is configured with product info, version and data folders, and a
 * ZufLight statistics sender is published behind a logging wrapper. Most objects are registered as
 * singleton factories and created on first request. The static CreateCommonOutprocContainer builds
 * the common container that the constructor takes as its third argument.
 */
using Renvilia.Containers.Ksn;
using Common.Ksn;
using Enterprise.AI.Interop.ZufLight;
using Enterprise.Common.Helpers;
using Enterprise.Common.Ksn;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.ServiceInfrastructure;
using Enterprise.Common.Services.Wcf;
using Enterprise.Containers;
using Enterprise.Containers.Ksn;
using Enterprise.Eka.Interfaces;
using Enterprise.Eka.Interfaces.ZufLight;
using Enterprise.Scanning.Common.Ksn;
using System;
using System.Linq;
using Enterprise.AI.Interfaces;

namespace Renvilia.Containers.Ksn
{
    /// <summary>
    /// Provides IoC for Renvilia.Ksn.exe process.
    /// </summary>
    public sealed class KsnOutprocContainer : OutprocServiceLiteContainerBase<RenviliaOutprocServiceContainer>
    {
        private readonly KsnContainer _ksnContainer;
        private readonly Func<RenviliaKsnStatisticsPermissionChecker> _ksnStatisticsPermissionChecker;


        public KsnOutprocContainer(ILiteContainerContentManager container,
            IEagerObjectsInitializer eagerObjectsInitializer,
            RenviliaOutprocServiceContainer commonOutprocContainer)
            : base(container, eagerObjectsInitializer, commonOutprocContainer)
        {
            // The switcher and the permission checker depend on each other, so each receives the
            // other as a delegate. This lambda reads _ksnContainer and
            // _ksnStatisticsPermissionChecker when it runs, not when it is registered. It must
            // therefore not be invoked before both fields are assigned below.
            var ksnSenderOnOffSwitcher = RegisterSingleton(() => new KsnSenderOnOffSwitcher(
                _ksnContainer.InfrastructureFacade,
                _ksnStatisticsPermissionChecker,
                commonOutprocContainer.ConfigurationManager(),
                commonOutprocContainer.SubsetUpdatingNotifier()));
            _ksnStatisticsPermissionChecker = RegisterSingleton(() => new RenviliaKsnStatisticsPermissionChecker(
                ksnSenderOnOffSwitcher,
                CommonOutprocContainer.ComponentLogger()));
            // The KsnContainer is built directly rather than registered. The configuration and
            // module cache folders are resolved lazily through delegates, while the sender queue
            // folder is resolved immediately.
            _ksnContainer = new KsnContainer(container, CommonOutprocContainer,
                KsnProductInfo.Renvilia,
                AssemblyHelper.GetProductVersion(),
                _ksnStatisticsPermissionChecker,
                () => CommonOutprocContainer.DataPathResolver().Resolve(CommonOutprocContainer.GetKsnConfigurationFolder()),
                () => CommonOutprocContainer.DataPathResolver().Resolve(CommonOutprocContainer.GetKsnModuleCacheFolder()),
                CommonOutprocContainer.DataPathResolver().Resolve(@"pqueue\ksn_sender"),
                CommonOutprocContainer.CreateKpsnOverridableKsnPathProvider);
            var zufLightStatisticsSender = RegisterSingleton(() => new ZufLightStatisticsSender(_ksnContainer.InfrastructureFacade()));
            // Wraps the plain sender so its calls go through the "ZufLight" object logger. Only
            // this wrapper is published.
            var loggingZufLightStatisticsSender = RegisterSingleton(() => new LoggingZufLightStatisticsSender(
                zufLightStatisticsSender(),
                commonOutprocContainer.ReactiveTestsDefaultContainer.CreateObjectLogger<ZufLightStatisticsEvents>("ZufLight")));
            container.PublishServices(() => new[]
            {
                PublishedService.CreatePublishedService<IZufLightStatisticsSender>(
                    loggingZufLightStatisticsSender(), true, true)
            }, EagerObjectsInitializer, CommonOutprocContainer.Logging.LoggingAspectApplier, CommonOutprocContainer.Logging.ComponentLogger,
                WcfServicePipeSecurityType.Common, EventSeverity.Critical);
            var ksnProxySettingsUpdater = RegisterSingleton(() => new ProxySettingsUpdater(CommonOutprocContainer.ConfigurationManager(), CommonOutprocContainer.SubsetUpdatingNotifier(), _ksnContainer.InfrastructureFacade()));
            // Nothing else in this constructor requests the proxy updater, so adding it here is
            // what makes it get created.
            EagerObjectsInitializer.Add(() => ksnProxySettingsUpdater());
        }

        /// <summary>
        /// Создает экземпляр класса общего OutprocContainer
        /// </summary>
        /// <param name="container">Контейнер эеземпляров</param>
        /// <param name="eagerObjectsInitializer">Инициализатор ранних объектов</param>
        /// <param name="shouldWriteOnlyErrors">Следует ли писать только ошибки в лог</param>
        public static RenviliaOutprocServiceContainer CreateCommonOutprocContainer(
            ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, bool shouldWriteOnlyErrors)
        {
            // Combines the subset types RenviliaKsnOnOffSwitcherBase monitors by default with
            // those that invalidate proxy settings. Union drops duplicates, so a type in both
            // lists is passed once.
            return new RenviliaOutprocServiceContainer(container, eagerObjectsInitializer,
                                                  resourceProvider => resourceProvider.GetString_Antispam_UnhandledException(), "Kernel", ProcessCrashHandlerGetterFactory.CreateEmpty(),
                shouldWriteOnlyErrors, "Renvilia.Ksn",
                RenviliaKsnOnOffSwitcherBase.DefaultMonitoredSubsetTypes.Union(ProxySettingsUpdater.ProxySettingsInvalidatingSubsets));
        }
    }
}
