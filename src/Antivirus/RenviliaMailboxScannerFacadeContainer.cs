/*
 * Sets up access to the mailbox scanner, which runs out of process as Renvilia.MailboxScanner.exe.
 * The common outproc service container is created first, then a mailbox scanning tasks manager
 * draws a service pool and a controller from it. The scan timeout is an overridable singleton with
 * a six-hour default, and its value is read when the tasks manager is created.
 */
using System;
using Enterprise.Common;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Common.Threading.AsyncProcessing;
using BusinessRules.Antivirus.EwsBackgroundScanning;
using Enterprise.Common.Ksn;
using Enterprise.Containers;
using Enterprise.Eka.Interfaces.ZufLight;
using Renvilia.Containers.Watchdog;

namespace Renvilia.Containers.Antivirus
{
	public sealed class RenviliaMailboxScannerFacadeContainer : LiteContainerBase
	{
		readonly Func<TimeSpan> _mailboxScanTimeout;

		public RenviliaMailboxScannerFacadeContainer(
			ILiteContainerContentManager container,
			IEagerObjectsInitializer eagerObjectsInitializer,
			WatchdogContainer watchdogContainer)
			: base(container)
		{
			// On timeout the process is terminated, and failures are reported through the
			// watchdog's failure statistics sender under FailedComponentId.Ksc; the memory policy
			// is passed as a method group, so it is created only when the container calls it.
			this.CommonOutprocServiceFacadeContainer = RenviliaOutprocServiceFacadeContainer.CreateCommonContainer(
				container,
				eagerObjectsInitializer,
				watchdogContainer,
				() => watchdogContainer.CommonContainer.CurrentTimeProvider(),
				() => new NotSynchronizingGuard(),
				"AntivirusTransportAgent",
				"Renvilia.MailboxScanner.exe",
				new CommonOutprocServiceFacadeSettings(),
				CreateMemoryUsageLimitationPolicy,
				() => OutprocTimeoutBehaviour.TerminateProcess,
				() => new NotSynchronizingGuard(),
				() => new SpecificComponentFailureStatisticsSender(
					watchdogContainer.KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender(),
					FailedComponentId.Ksc),
				null,
				false,
				true);

			// Six hours is the default, used unless an override replaces it.
			this._mailboxScanTimeout = this.RegisterOverridableSingleton(() => this._mailboxScanTimeout, () => TimeSpan.FromHours(6));

			// The timeout is read inside the factory lambda, so its value is taken when the
			// manager is created, not when this container is constructed.
			this.MailboxScanningTasksManager = this.RegisterSingleton<IMailboxScanningTasksManager>(
				() => new MailboxScanningTasksManagerAdapterForPool(
					this.CommonOutprocServiceFacadeContainer.GetServicePool<IMailboxScanningTasksManager>(false),
					this.CommonOutprocServiceFacadeContainer.ServiceOutprocControllerWithState(),
					watchdogContainer.SupportInformationLogger(),
					this._mailboxScanTimeout()));
		}

		public Func<IMailboxScanningTasksManager> MailboxScanningTasksManager { get; }

		public CommonOutprocServiceFacadeContainer CommonOutprocServiceFacadeContainer { get; }

		/// <summary>
		/// Handed to CreateCommonContainer as a delegate; each call returns a new policy with the
		/// same fixed arguments.
		/// </summary>
		private static MemoryUsageLimitationPolicy CreateMemoryUsageLimitationPolicy()
		{
			return new MemoryUsageLimitationPolicy(false, 0, 4000, true, false, false);
		}
	}
}
