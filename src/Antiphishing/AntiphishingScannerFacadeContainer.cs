/*
 * Creates the out-of-process anti-phishing scanner facade and a pooled mail checker that runs on
 * top of it. The facade is built eagerly, with a Wait timeout behaviour and a failure-statistics
 * sender tagged with FailedComponentId.Antiphishing. The mail checker is a lazy singleton drawn
 * from the facade's service pool. Because the checker factory reads the facade property, the
 * facade has to be assigned first.
 */
namespace Renvilia.Containers.Antiphishing
{
    using System;
    using Enterprise.Containers;
    using Enterprise.Common;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Common.Ksn;
    using Enterprise.Common.Scanning;
    using Enterprise.Common.Services.ServiceProcessManagement;
    using Enterprise.Scanning.Antiphishing;
    using Renvilia.Containers.Watchdog;
    using Enterprise.Eka.Interfaces.ZufLight;

    using Enterprise.Common.Threading;

    public sealed class AntiphishingScannerFacadeContainer : LiteContainerBase
    {
        public AntiphishingScannerFacadeContainer(
            ILiteContainerContentManager container,
            IEagerObjectsInitializer eagerObjectsInitializer,
            WatchdogContainer watchdogContainer,
            Func<IReadWriteGuard> basesGuard)
            : base(container)
        {
            // Stored directly rather than as a factory, so the container that owns this class can
            // reach its fallback manager and service instance controller.
            AntiphishingOutprocServiceFacade = RenviliaOutprocServiceFacadeContainer.CreateCommonContainer(
                container,
                eagerObjectsInitializer,
                watchdogContainer,
                () => watchdogContainer.CommonContainer.CurrentTimeProvider(),
                basesGuard,
                "Antiphishing",
                "Antiphishing.OutprocScanner.exe",
                () => OutprocTimeoutBehaviour.Wait,
                () => new SpecificComponentFailureStatisticsSender(
                    watchdogContainer.KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender(),
                    FailedComponentId.Antiphishing),
                "Antispam", 
                false);

            // The adapter wraps the facade's pool with a five-minute TimeSpan, the facade's
            // stateful outproc controller and the support-information logger.
            AntiphishingMailChecker = container.RegisterSingleton<IAntiphishingMailChecker>(
                () =>
                new AntiphishingMailCheckerAdapterForPool(
                    AntiphishingOutprocServiceFacade.GetServicePool<IAntiphishingMailChecker>(false),
                    TimeSpan.FromMinutes(5),
                    AntiphishingOutprocServiceFacade.ServiceOutprocControllerWithState(),
                    watchdogContainer.SupportInformationLogger()));
        }

        public CommonOutprocServiceFacadeContainer AntiphishingOutprocServiceFacade { get; }

        public Func<IAntiphishingMailChecker> AntiphishingMailChecker { get; }
    }
}
