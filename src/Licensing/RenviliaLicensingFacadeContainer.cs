/*
 * Builds the service-side facade for the out-of-process licensing process. A common container is
 * created first to describe that process: its name, executable, timeouts and failure statistics
 * sender. The shared LicensingFacadeContainer is then built on the same content manager, and its
 * status-listener controller is exposed again here.
 */
namespace Renvilia.Containers.Licensing
{
	public sealed class RenviliaLicensingFacadeContainer : Enterprise.Common.LiteContainer.LiteContainerBase
	{
        public RenviliaLicensingFacadeContainer(Enterprise.Common.LiteContainer.ILiteContainerContentManager container, Enterprise.Common.LiteContainer.EagerInitialization.IEagerObjectsInitializer eagerObjectsInitializer, Renvilia.Containers.Watchdog.WatchdogContainer watchdogContainer)
            : base(container)
        {
            // The failure statistics sender is bound to FailedComponentId.Licensing. The time
            // provider, guard, timeout behaviour and sender are passed as factories rather than
            // instances.
            var commonContainer = RenviliaOutprocServiceFacadeContainer.CreateCommonContainer(
                container,
                eagerObjectsInitializer,
                watchdogContainer,
                () => watchdogContainer.CommonContainer.CurrentTimeProvider.Invoke(),
                () => new Enterprise.Common.Threading.NotSynchronizingGuard(),
                "Licensing",
                "Renvilia.Licensing.exe",
                () => Enterprise.Common.Services.ServiceProcessManagement.OutprocTimeoutBehaviour.UseDefaultValues,
                () => new Enterprise.Common.Ksn.SpecificComponentFailureStatisticsSender(watchdogContainer.KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender.Invoke(), Enterprise.Eka.Interfaces.ZufLight.FailedComponentId.Licensing),
                null,
                true);

            CommonLicensingFacadeContainer = new Enterprise.Containers.Licensing.LicensingFacadeContainer(container, commonContainer, () => watchdogContainer.SupportInformationLogger.Invoke());
            // This goes through the property each time it is called, so it reaches the facade
            // container assigned just above.
            LicensingStatusListenerController = () => CommonLicensingFacadeContainer.LicensingStatusListenerController();
        }

        public Enterprise.Containers.Licensing.LicensingFacadeContainer CommonLicensingFacadeContainer { get; private set; }

        public System.Func<Statistics.IOrderedLoaderController<Common.ShutdownStatus.ILicensingStatusChangedHandler>> LicensingStatusListenerController { get; private set; }
	}
}
