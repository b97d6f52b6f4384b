/*
 * Assembles the facade-side objects for "Renvilia.Ksn.exe": a common outproc facade container, a
 * KsnFacadeContainer on top of it, and a failure statistics sender that reports through the KSN
 * facade's ZufLight sender. The public properties expose these objects. The two delegate
 * properties defer creation until they are first called.
 */
using Common.Ksn;
using Enterprise.Common.Ksn;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Threading;
using Enterprise.Containers;
using Enterprise.Containers.Ksn;
using Enterprise.Eka.Interfaces.ZufLight;
using Enterprise.Scanning.Common.Ksn;
using Renvilia.Containers.Watchdog;
using System;
using Enterprise.Common.Services.ServiceProcessManagement;

namespace Renvilia.Containers.Ksn
{
    /// <summary>
    /// Provides IoC for use in Facade.exe
    /// </summary>
    public class KsnSenderFacadeContainer : WatchdogContainerBase
    {
        public KsnSenderFacadeContainer(ILiteContainerContentManager container,
                          IEagerObjectsInitializer eagerObjectsInitializer,
                          WatchdogContainer watchdogContainer)
            : base(container, watchdogContainer)
        {
            // The timeout delegate always yields Restart, and the failure statistics sender passed
            // here is the null implementation. The current time provider is fetched from the
            // watchdog container each time the delegate runs.
            OutprocServiceFacadeContainer = RenviliaOutprocServiceFacadeContainer.CreateCommonContainer(
                container, eagerObjectsInitializer, watchdogContainer,
                () => watchdogContainer.CommonContainer.CurrentTimeProvider(),
                () => new NotSynchronizingGuard(), "Kernel",  "Renvilia.Ksn.exe", () => OutprocTimeoutBehaviour.Restart, () => new NullSpecificComponentFailureStatisticsSender(), null);
            KsnFacadeContainer = new KsnFacadeContainer(Container, OutprocServiceFacadeContainer,
                                                        () => watchdogContainer.WatchdogLoggingContainer.SupportInformationLogger());
            // Re-exposes the KSN facade's sender under the IZufLightStatisticsSender contract
            // within this container.
            var zufLightStatisticsSender = RegisterSingleton<IZufLightStatisticsSender>(() => KsnFacadeContainer.ZufLightStatisticsSender());
            var basesDateForFailedComponentProvider =
                RegisterSingleton(() => new RenviliaBasesDateForFailedComponentProvider(watchdogContainer.ConfigurationContainer.ConfigManager()));
            // The ZufLight sender is passed as an uncalled delegate. The bases date provider and
            // the general executer are obtained when this singleton is first built.
            ServiceSideFailureStatisticsSender = RegisterSingleton(() => new ServiceSideFailureStatisticsSender(zufLightStatisticsSender, basesDateForFailedComponentProvider(), watchdogContainer.GeneralExecuter()));
            // Asks the facade container for the controller on every call instead of storing an
            // instance.
            ProcessServiceInstanceController = () => OutprocServiceFacadeContainer.ServiceInstanceController();
        }

        public KsnFacadeContainer KsnFacadeContainer { get; }
        public Func<ServiceSideFailureStatisticsSender> ServiceSideFailureStatisticsSender { get; private set; }
        public Func<IProcessServiceInstanceController> ProcessServiceInstanceController { get; private set;}
        public CommonOutprocServiceFacadeContainer OutprocServiceFacadeContainer { get; }
    }
}
