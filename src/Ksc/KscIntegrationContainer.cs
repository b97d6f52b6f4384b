/*
 * Wires the components the Ksc integration needs out of services exposed by the watchdog
 * container, registering a factory for each and exposing the returned factories as properties. The
 * constructor first registers the information, status and component-status providers around one
 * shared event publisher. It then registers the events provider with its age and queue limits, and
 * the notifier built on it. Last come four statistics providers that all read from the watchdog's
 * statistics loader and schema registry.
 */
using System;
using System.Linq.Expressions;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Localizing;
using Enterprise.Ksc.Integration;
using Enterprise.Ksc.Integration.Events;
using Enterprise.Ksc.Integration.HsdpStatuses;
using Enterprise.Ksc.Integration.KscApplicationProperties;
using Renvilia;
using Renvilia.Containers.Watchdog;
using Renvilia.Ksc.Integration;
using Renvilia.Ksc.Integration.Events;
using Renvilia.Ksc.Integration.Interfaces;
using Renvilia.Ksc.Integration.Interfaces.Statistics;
using Renvilia.Ksc.Integration.Statistics;

namespace Renvilia.Containers.Ksc
{
	public sealed class KscIntegrationContainer : LiteContainerBase
	{
		/// <summary>
		/// Hold the registered factories for the event age limit and queue size; the events
		/// provider factory invokes them when it runs, not where they are assigned.
		/// </summary>
		private readonly Func<TimeSpan> _maximumEventAge;
		private readonly Func<int> _maximumQueueSize;

		public KscIntegrationContainer(ILiteContainerContentManager container, WatchdogContainer watchdogContainer) : base(container)
		{
			// One event publisher factory, shared by the information, status and components-status
			// providers, each of which calls kscLogger().
			var kscLogger = RegisterSingleton(() => CreateReactiveEventPublisher<KscApplicationInformationRequestEvents>(watchdogContainer));
			InformationProvider = RegisterSingleton<IKscApplicationPropertiesProvider>(() => new RenviliaKscApplicationPropertiesProvider(watchdogContainer.CommonContainer.ResourceProvider().GetString_Installation_ProductId(), watchdogContainer.CommonContainer.ResourceProvider().GetString_Common_ProductName(), watchdogContainer.ConfigurationContainer.ConfigManager(), kscLogger(), watchdogContainer.CommonContainer.CurrentTimeProvider()));
			ApplicationStatusProvider = RegisterSingleton<IKscHsdpProvider>(() => new RenviliaKscHsdpProvider(new RenviliaKscApplicationProblemsProvider(watchdogContainer.CommonContainer.ResourceProvider()), watchdogContainer.WatchdogDashboardContainer.DashboardDataProvider(), kscLogger(), watchdogContainer.ConfigurationContainer.ConfigManager()));
			LicenseInfoProvider = RegisterSingleton<IKscLicenseProvider>(() => new KscLicenseProvider(watchdogContainer.LicensingFacadeContainer.CommonLicensingFacadeContainer.LicensingProvider(), watchdogContainer.LicensingNotificationContainer.UserChangedLicensingEventLogger(), watchdogContainer.ConfigurationContainer.ConfigManager()));
			ComponentsStatusProvider = RegisterSingleton<IRenviliaKscComponentsStatusProvider>(() => new RenviliaKscComponentsStatusProvider(watchdogContainer.WatchdogDashboardContainer.DashboardDataProvider(), kscLogger()));

			// The first lambda names the field being assigned; the second supplies the default,
			// KscEventsProvider.DefaultMaximumEventAge.
			_maximumEventAge = RegisterOverridableSingleton(() => _maximumEventAge, () => KscEventsProvider.DefaultMaximumEventAge);
			// Same pattern, with a default queue size of 1000.
			_maximumQueueSize = RegisterOverridableSingleton(() => _maximumQueueSize, () => 1000);
			// Reads _maximumEventAge and _maximumQueueSize when the factory runs, so it must not
			// be invoked before those fields are assigned above; the logger passed in is typed for
			// KscEventsStorage.
			var kscEventsProviderImplementation = RegisterSingleton(() => new KscEventsProvider(watchdogContainer.CommonContainer.CurrentTimeProvider(), CreateReactiveTestsComponentLogger<KscEventsStorage>(watchdogContainer), _maximumEventAge(), _maximumQueueSize()));
			// Exposes the same registered factory through the IKscEventsProvider interface instead
			// of registering a second provider, so EventsProvider and the notifier below both go
			// through kscEventsProviderImplementation.
			EventsProvider = () => kscEventsProviderImplementation();
			// The notifier takes the concrete events provider plus event settings built from the
			// resource provider.
			EventsNotifier = RegisterSingleton<IRenviliaProductSpecificKscEventsNotifier>(() => new RenviliaProductSpecificKscEventsNotifier(kscEventsProviderImplementation(), new RenviliaKscEventSettingsFactory(watchdogContainer.CommonContainer.ResourceProvider())));

			// Read once during construction; each statistics factory below still calls
			// ServerReportStatisticsDataLoader() and the schema registry itself.
			var statisticsComponentContainer = watchdogContainer.WatchdogStatisticsContainer.StatisticsComponentContainer;
			// The antivirus pair uses AntivirusStatisticsSchema and the antispam pair
			// AntispamStatisticsSchema; all four take the same loader and configuration manager.
			AntivirusStatisticsProvider = RegisterSingleton<IRenviliaKscAntivirusStatisticsProvider>(() => new RenviliaKscAntivirusStatisticsProvider(statisticsComponentContainer.ServerReportStatisticsDataLoader(), statisticsComponentContainer.RenviliaStatisticsSchemaRegistry().AntivirusStatisticsSchema, watchdogContainer.ConfigurationContainer.ConfigManager()));
			AntivirusDetailedStatisticsProvider = RegisterSingleton<IRenviliaKscAntivirusDetailedStatisticsProvider>(() => new RenviliaKscAntivirusDetailedStatisticsProvider(statisticsComponentContainer.ServerReportStatisticsDataLoader(), statisticsComponentContainer.RenviliaStatisticsSchemaRegistry().AntivirusStatisticsSchema, watchdogContainer.ConfigurationContainer.ConfigManager()));
			AntispamStatisticsProvider = RegisterSingleton<IRenviliaKscAntispamStatisticsProvider>(() => new RenviliaKscAntispamStatisticsProvider(statisticsComponentContainer.ServerReportStatisticsDataLoader(), statisticsComponentContainer.RenviliaStatisticsSchemaRegistry().AntispamStatisticsSchema, watchdogContainer.ConfigurationContainer.ConfigManager()));
			AntispamDetailedStatisticsProvider = RegisterSingleton<IRenviliaKscAntispamDetailedStatisticsProvider>(() => new RenviliaKscAntispamDetailedStatisticsProvider(statisticsComponentContainer.ServerReportStatisticsDataLoader(), statisticsComponentContainer.RenviliaStatisticsSchemaRegistry().AntispamStatisticsSchema, watchdogContainer.ConfigurationContainer.ConfigManager()));
		}

		public Func<IRenviliaKscAntivirusDetailedStatisticsProvider> AntivirusDetailedStatisticsProvider { get; }

		public Func<IKscApplicationPropertiesProvider> InformationProvider { get; }

		public Func<IKscLicenseProvider> LicenseInfoProvider { get; }

		public Func<IKscHsdpProvider> ApplicationStatusProvider { get; }

		public Func<IRenviliaKscComponentsStatusProvider> ComponentsStatusProvider { get; }

		public Func<IKscEventsProvider> EventsProvider { get; }

		public Func<IRenviliaProductSpecificKscEventsNotifier> EventsNotifier { get; }

		public Func<IRenviliaKscAntivirusStatisticsProvider> AntivirusStatisticsProvider { get; }

		public Func<IRenviliaKscAntispamStatisticsProvider> AntispamStatisticsProvider { get; }

		public Func<IRenviliaKscAntispamDetailedStatisticsProvider> AntispamDetailedStatisticsProvider { get; }

		/// <summary>
		/// Builds a component logger for T under the component name "Kernel"; T is restricted to
		/// value types.
		/// </summary>
		private static IComponentLogger<T> CreateReactiveTestsComponentLogger<T>(WatchdogContainer watchdogContainer) where T : struct
		{
			return watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<T>("Kernel");
		}

		/// <summary>
		/// Builds the event publisher behind the shared kscLogger through CreateObjectLogger, also
		/// under "Kernel".
		/// </summary>
		private static IReactiveEventPublisher<T> CreateReactiveEventPublisher <T>(WatchdogContainer watchdogContainer) where T : struct
		{
			return watchdogContainer.ReactiveTestsDefaultContainer.CreateObjectLogger<T>("Kernel");
		}
	}
}
