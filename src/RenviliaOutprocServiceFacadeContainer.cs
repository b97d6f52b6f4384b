/*
 * Builds a CommonOutprocServiceFacadeContainer from a watchdog container. Most dependencies are
 * passed as lambdas that reach into the watchdog container only when they are invoked. The short
 * overload fills in the default settings, the default memory policy and a no-op start guard, then
 * forwards to the full overload. After construction, the full overload passes the result to an
 * optional loader before returning it. Reactive-test loggers are supplied as factories that build
 * a new logger on each call.
 */
namespace Renvilia.Containers
{
    using System;
    using Common.Containers;
    using Enterprise.Common;
    using Enterprise.Common.Logging;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Common.Logging.Reactive;
    using Enterprise.Common.Services.ServiceProcessManagement;
    using Enterprise.Common.Threading;
    using Enterprise.Configuration;
    using Enterprise.Containers;

    public static class RenviliaOutprocServiceFacadeContainer
    {
        /// <summary>
        /// The caller's outprocTimeoutBehaviour becomes the full overload's timeoutTerminationMode,
        /// and a NotSynchronizingGuard becomes serviceStartGuard.
        /// </summary>
        public static CommonOutprocServiceFacadeContainer CreateCommonContainer(
            ILiteContainerContentManager container, 
            IEagerObjectsInitializer eagerObjectsInitializer,
            Watchdog.WatchdogContainer watchdogContainer,
            Func<ICurrentTimeProvider> currentTimeProvider,
            Func<IReadWriteGuard> serviceStartDuringUpdateBlocker,
            string componentName,
            string serviceExecutableName,
            Func<OutprocTimeoutBehaviour> outprocTimeoutBehaviour,
            Func<Enterprise.Common.Ksn.ISpecificComponentFailureStatisticsSender> failureStatisticsSender,
            [NullIsOk] string componentNameForFallbackMode = null,
            bool createDumpOfParentServiceOnHang = false)
        {
            return CreateCommonContainer(
                container,
                eagerObjectsInitializer,
                watchdogContainer,
                currentTimeProvider,
                serviceStartDuringUpdateBlocker,
                componentName,
                serviceExecutableName,
                new CommonOutprocServiceFacadeSettings(),
                MemoryUsageLimitationPolicyFactory.GetDefaultPolicy,
                outprocTimeoutBehaviour,
                () => new NotSynchronizingGuard(),
                failureStatisticsSender,
                componentNameForFallbackMode,
                createDumpOfParentServiceOnHang);
        }

        public static CommonOutprocServiceFacadeContainer CreateCommonContainer(
            ILiteContainerContentManager container,
            IEagerObjectsInitializer eagerObjectsInitializer,
            Watchdog.WatchdogContainer watchdogContainer,
            Func<ICurrentTimeProvider> currentTimeProvider,
            Func<IReadWriteGuard> serviceStartDuringUpdateBlocker,
            string componentName,
            string serviceExecutableName,
            CommonOutprocServiceFacadeSettings settings,
            Func<MemoryUsageLimitationPolicy> getMemoryUsageLimitationPolicy,
            Func<OutprocTimeoutBehaviour> timeoutTerminationMode,
            Func<IGuard> serviceStartGuard,
            Func<Enterprise.Common.Ksn.ISpecificComponentFailureStatisticsSender> failureStatisticsSender,
            [NullIsOk] string componentNameForFallbackMode = null, 
            bool createDumpOfParentServiceOnHang = false, 
            bool createDumpIfServiceIsStoppingTooLong = true)
        {
            // Wrapping each watchdog member in a lambda delays the lookup until the facade asks
            // for it, instead of reading it during construction.
            CommonOutprocServiceFacadeContainer result = new CommonOutprocServiceFacadeContainer(
                container,
                eagerObjectsInitializer,
                () => watchdogContainer.GeneralExecuter(),
                () => watchdogContainer.SchedulerDelayedJobExecuter(),
                currentTimeProvider,
                () => watchdogContainer.TimeoutingExecuter(),
                () => watchdogContainer.ConfigurationContainer.ConfigManager(),
                () => watchdogContainer.CreateComponentLogger<ScannerFallbackModeEvents>("Kernel"),
                CreateReactiveTestsComponentLogger<ProcessServiceInstanceControllerEvents>(watchdogContainer, componentName),
                CreateReactiveTestsComponentLogger<ProcessLifeCycleEvents>(watchdogContainer, componentName),
                () => new object(),
                serviceStartDuringUpdateBlocker,
                () => watchdogContainer.CrashDumpCreator(),
                () => new Enterprise.Common.Aop.NoAspectApplier(),
                componentName,
                serviceExecutableName,
                settings,
                getMemoryUsageLimitationPolicy,
                () => watchdogContainer.SupportInformationLogger(),
                timeoutTerminationMode,
                serviceStartGuard,
                () => watchdogContainer.CommonContainer.ResourceProvider(),
                componentNameForFallbackMode ?? componentName,
                createDumpOfParentServiceOnHang,
                createDumpIfServiceIsStoppingTooLong,
                failureStatisticsSender,
                () => watchdogContainer.KscIntegrationContainer.EventsNotifier(),
                () => watchdogContainer.ProcessFailureEventSaver(),
                "");

            // Called after construction so the loader receives the finished result along with the
            // content manager and the watchdog container.
            OptionalContainerLoader.Load(
                "Renvilia.Containers.ReactiveTests.Optional.RenviliaOutprocServiceFacadeOptionalContainer",
                container,
                watchdogContainer,
                result);

            return result;
        }

        /// <summary>
        /// Returns a factory rather than a logger; each call creates a new logger that reads the
        /// product logger and the event riser from the watchdog container at that time.
        /// </summary>
        private static Func<IComponentLogger<T>> CreateReactiveTestsComponentLogger<T>(Watchdog.WatchdogContainer watchdogContainer, string componentName) where T : struct
        {
            return () =>
                new Enterprise.Common.Logging.Reactive.ReactiveTestsUntypedComponentLogger<T>(
                    watchdogContainer.WatchdogLoggingContainer.ReactiveEventsProductLogger(),
                    componentName,
                    new ReactiveTestsComponentLoggerAdapter<T>(watchdogContainer.ReactiveTestsEventRiser(), componentName));
        }
    }
}
