/*
 * Declares the state of a partial container class derived from LiteContainerBase. Most fields are
 * delegates that yield a service, a WCF services publisher or a setting such as a timeout,
 * interval, port or size. Two fields hold objects directly: the eager objects initializer and the
 * logger events container.
 */
using System;
using Enterprise.Common.Aop;
using Enterprise.Common.Licensing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.PostMortemDebugging;
using Enterprise.Common.ServiceInfrastructure;
using Enterprise.Logging;
using Enterprise.Scheduling.Remote;
using Common.Containers;
using Common.Ksn;
using Statistics.Reports.Storage;

namespace Renvilia.Containers.Watchdog
{
	public sealed partial class WatchdogContainer:
		LiteContainerBase
	{
		/// <summary>
		/// These first four fields are not readonly, so they can be reassigned after construction
		/// as well as in a constructor.
		/// </summary>
		private Func<ILicensingStatusProvider> _readOnlyBaseLicensingProviderForUi;
		private Func<IProgressReporter> _dlpOrAntivirusBasesUpdaterTask;
		private ILoggerEventsContainer _loggerEventsContainer;
		private Func<TimeSpan> _ticketRefreshPollPeriod;
		/// <summary>
		/// From here on every field is readonly. Each can be assigned only in a field initializer
		/// or a constructor, which may sit in another part of this partial class.
		/// </summary>
		readonly Func<KsnStateChangeNotifier> _ksnStateChangeNotifier;
		readonly Func<int> _maximumAllowedMemorySizeInMegabytes;
		readonly Func<ProactiveOutOfMemoryExceptionThrower> _proactiveOutOfMemoryExceptionThrower;
		readonly Func<int> _databaseConnectionTimeout;
		readonly Func<TimeSpan> _deadlockInterval;
		readonly Func<TimeSpan> _signatureExpirationTimeout;
		/// <summary>
		/// Ten publisher fields share the type Func&lt;WcfServicesPublisher&gt;, so only their
		/// names tell them apart. Swapping two of their assignments still compiles.
		/// </summary>
		readonly Func<WcfServicesPublisher> _internalUnsecureCoreCriticalServicesPublisher;
		readonly Func<WcfServicesPublisher> _internalCoreCriticalServicesPublisher;
		readonly Func<WcfServicesPublisher> _interceptorServicesPublisher;
		readonly Func<WcfServicesPublisher> _kscServicesPublisher;
		readonly Func<WcfServicesPublisher> _externalAnyAdministratorServicesPublisher;
		readonly Func<WcfServicesPublisher> _externalProductAdministratorsAndAvSecurityOfficersServicesPublisher;
		readonly Func<WcfServicesPublisher> _externalProductAdministratorServicesPublisher;
		readonly Func<WcfServicesPublisher> _optionalServicesPublisher;
		readonly Func<WcfServicesPublisher> _externalCommonServicesPublisher;
		readonly Func<WcfServicesPublisher> _externalWatchdogServicesPublisher;
		readonly Func<ReportTextStorage> _reportTextStorage;
		/// <summary>
		/// This is stored as the initializer object itself rather than as a delegate that produces
		/// it.
		/// </summary>
		readonly IEagerObjectsInitializer _eagerObjectsInitializer;
		readonly Func<AspectApplier> _executionContextDefiningAspectApplier;
		readonly Func<int> _watchdogServicesTcpPort;
		readonly Func<ComponentLogger<RoleBasedAuthorizationManagerLoggingEvents>> _roleBasedAuthorizationManagerLogger;
		readonly Func<Common.Statistics.IReportBrowser> _reportBrowser;
		readonly Func<IRemoteTaskManager> _remoteTaskManager;
		/// <summary>
		/// Like the other Func&lt;TimeSpan&gt; settings, each interval is produced only when its
		/// delegate is invoked, not when the field is assigned.
		/// </summary>
		readonly Func<TimeSpan> _logPathFallbackInterval;
		readonly Func<TimeSpan> _acceptedDomainsCacheResetInterval;
		readonly Func<TimeSpan> _averageScanTimeSamplesCollectingInterval;
		readonly Func<TimeSpan> _updateExchangeFolderNamesTimeout;
		readonly Func<TimeSpan> _ksnStateChangeMessagesCooldownInterval;
	}
}
