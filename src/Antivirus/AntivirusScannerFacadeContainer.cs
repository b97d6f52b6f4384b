/*
 * Registers the product's antivirus scanners as singletons backed by an out-of-process scanner.
 * The constructor first builds a common out-of-process facade container for the service
 * "AntivirusScanner" and the executable "Antivirus.OutprocScanner.exe". It then registers two
 * scanner adapters over service pools taken from that container. AntivirusScanner gets the pool
 * requested with true and FallbacklessAntivirusScanner the pool requested with false. Apart from
 * that argument, the two adapters are built the same way: the same controller-with-state call and
 * the same support information logger factory.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.Ksn;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Containers;
using Enterprise.Scanning.Antivirus;
using Renvilia.Containers.Watchdog;

namespace Renvilia.Containers.Antivirus
{
    public sealed class AntivirusScannerFacadeContainer : LiteContainerBase
    {
        public AntivirusScannerFacadeContainer(
            ILiteContainerContentManager container,
            IEagerObjectsInitializer eagerObjectsInitializer,
            WatchdogContainer watchdogContainer,
            Func<ICurrentTimeProvider> currentTimeProvider,
            Func<ISpecificComponentFailureStatisticsSender> failureStatisticsSender,
            Func<ISupportInformationLogger> supportInformationLogger,
            Func<OutprocTimeoutBehaviour> outprocTimeoutBehaviour,
            Func<IReadWriteGuard> basesGuard)
            : base(container)
        {
            // This property is assigned before the registrations below. The factory lambdas read
            // it whenever they run, so it must already be set by then.
            CommonOutprocServiceFacadeContainer = RenviliaOutprocServiceFacadeContainer.CreateCommonContainer(
                container,
                eagerObjectsInitializer,
                watchdogContainer,
                currentTimeProvider,
                basesGuard,
                "AntivirusScanner",
                "Antivirus.OutprocScanner.exe",
                outprocTimeoutBehaviour,
                failureStatisticsSender);

            // The pool, the controller and supportInformationLogger() are fetched inside the
            // lambda. They are therefore obtained when the registered factory builds the adapter,
            // not while this constructor runs.
            AntivirusScanner = RegisterSingleton<IAntivirusScanner>(() => new AntivirusScannerAdapterForPool(CommonOutprocServiceFacadeContainer.GetServicePool<IAntivirusScanner>(true), CommonOutprocServiceFacadeContainer.ServiceOutprocControllerWithState(), supportInformationLogger()));
            FallbacklessAntivirusScanner = RegisterSingleton<IAntivirusScanner>(() => new AntivirusScannerAdapterForPool(CommonOutprocServiceFacadeContainer.GetServicePool<IAntivirusScanner>(false), CommonOutprocServiceFacadeContainer.ServiceOutprocControllerWithState(), supportInformationLogger()));
        }

        public Func<IAntivirusScanner> AntivirusScanner { get; private set; }
        public Func<IAntivirusScanner> FallbacklessAntivirusScanner { get; private set; }
        public CommonOutprocServiceFacadeContainer CommonOutprocServiceFacadeContainer { get; private set; }
    }
}
