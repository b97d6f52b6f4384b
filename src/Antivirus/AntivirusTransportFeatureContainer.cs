/*
 * Wires the anti-virus, attachment-filtering and bulk-message features for the Hub Transport role
 * by registering factories for filters, loggers, notifiers, settings, scanners and processors in a
 * lite container, and exposes one entry point, AntivirusTransportProcessor. That entry point wraps
 * an AntivirusTransportProcessor built on AntivirusTransportProcessorCore, which receives the
 * signature, switch, common, anti-virus and bulk-message filter groups, a handler list of the
 * fallback processor followed by TransportProcessor, and the bulk-message processor. Post-scan
 * actions such as choosers, backupers, header and subject writers, statistics and notifiers attach
 * their handlers to TransportProcessor's MessageScannedByAntivirus event. Several Func fields are
 * assigned late in the constructor but read inside lambdas registered earlier, so no registered
 * factory may be invoked before the constructor has assigned them. The constructor ends by loading
 * an optional container by type name.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using BusinessRules.Antivirus;
using BusinessRules.Antivirus.AttachmentFiltering;
using BusinessRules.Antivirus.BulkMessagesFiltering;
using BusinessRules.Antivirus.Logging;
using BusinessRules.Antivirus.Notification;
using BusinessRules.Antivirus.OnProcessedActions;
using BusinessRules.Antivirus.OnScanActions;
using BusinessRules.Antivirus.OnScanActions.ContentFiltering;
using BusinessRules.Antivirus.PreprocessFilters;
using BusinessRules.Antivirus.ScanningTaskEventHandlers;
using BusinessRules.Scanning;
using BusinessRules.Scanning.Keywords;
using BusinessRules.Scanning.Logging;
using Common;
using Common.Containers;
using Common.Emailing;
using Common.PerformanceCounters;
using Common.Statistics;
using Configuration.SecurityForExchange.Antivirus;
using Configuration.SecurityForExchange.AttachmentFiltering;
using Configuration.SecurityForExchange.Ksn;
using Configuration.SecurityForExchange.Licensing;
using Configuration.SecurityForExchange.Notifications;
using Enterprise.Common.Licensing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Mailing;
using Enterprise.Common.PerformanceCounters;
using Enterprise.Configuration;
using Enterprise.Licensing;
using Enterprise.Logging;
using Enterprise.Logging.ComponentLogging;
using Enterprise.Notifications;
using Enterprise.Notifications.Notifiers;
using Enterprise.Notifications.Transformation;
using Enterprise.Statistics.Schema;
using InterceptorContext;
using Renvilia.Containers.Watchdog;

using TransportAntivirusActionSettings = Configuration.SecurityForExchange.Antivirus.ITransportAntivirusActionSettings2;
using TransportAntivirusSettings = BusinessRules.Antivirus.TransportAntivirusSettings;

namespace Renvilia.Containers.Antivirus
{
	/// <summary>
	/// All wiring happens in the constructor; the only public member is the
	/// AntivirusTransportProcessor factory, and two private helpers shorten filter and logger
	/// registration.
	/// </summary>
	public sealed class AntivirusTransportFeatureContainer : WatchdogContainerBase
	{
		/// <summary>
		/// Read inside every action's subscription lambda, so the actions and the scanner share
		/// whatever instance this factory returns; it is assigned near the end of the constructor,
		/// after those lambdas are built.
		/// </summary>
		readonly Func<TransportProcessor> _antivirusTransportCoreProcessor;

		/// <summary>
		/// Shared by both processed-message notifiers; assigned after their factories are
		/// registered, which works only because the lambdas read the field when they run.
		/// </summary>
		readonly Func<AntivirusTransportMessageRecipientNotificationAddressListProvider>
			_antivirusTransportMessageRecipientNotificationAddressListProvider;

		/// <summary>
		/// Its HandleProcessedMessage method, not OnMessageScanned, is the handler attached to
		/// MessageScannedByAntivirus in the action list.
		/// </summary>
		readonly Func<AntivirusMessageProcessedNotifier<IAntivirusTransportMessage, IAntivirusTransportMessageScanContext>
			> _antivirusTransportProcessedEmailNotifier;

		readonly Func<AntivirusTransportScanningLogger> _antivirusTransportScanningLogger;
		/// <summary>
		/// One settings instance feeds the switch, stamp, address and bulk-message filters, the
		/// actions, the notification builder and TransportProcessor; many of its properties are
		/// registered for persistence.
		/// </summary>
		readonly Func<TransportAntivirusSettings> _antivirusTransportSettings;

		readonly Func<AttachmentFilteringMessageProcessedNotifier>
			_attachmentFilteringMessageProcessedNotifier;

		/// <summary>
		/// Component logger named "AntivirusScanner"; RegisterFilter and the logging-singleton
		/// registrations also receive this field as their logger source.
		/// </summary>
		readonly Func<IComponentIdAwareComponentLogger> _componentLoggerForTransport;
		/// <summary>
		/// The same repository is handed to both AntivirusTransportProcessorCore and
		/// TransportProcessor.
		/// </summary>
		readonly Func<PerformanceCounterRepositoryWithVerdicts<BusinessRulesAntivirusVerdict>> _performanceCounterRepository;

		/// <summary>
		/// Overridable intervals: state cleaning defaults to one minute and bulk-message
		/// notifications to one hour.
		/// </summary>
		readonly Func<TimeSpan> _bulkMessagesFilterStateCleaningInterval;
		readonly Func<TimeSpan> _bulkMessagesFilterNotificationInterval;

		/// <summary>
		/// Keyword scan limits default to three minutes in total and ten seconds per keyword; the
		/// logging interval defaults to one hour.
		/// </summary>
		readonly Func<TimeSpan> _totalKeywordsTimeout;
		readonly Func<TimeSpan> _perKeywordTimeout;
		readonly Func<TimeSpan> _keywordsTimeoutLoggingInterval;

		public AntivirusTransportFeatureContainer(ILiteContainerContentManager container,
			IEagerObjectsInitializer eagerObjectsInitializer,
			WatchdogContainer watchdogContainer,
			AntivirusCommonFeatureContainer antivirusCommonFeatureContainer)
			: base(container, watchdogContainer)
		{
			// One GeneralFilterLogger for transport messages, writing through the watchdog CSV
			// logger, is shared by every preprocess filter built below.
			var filterLogger = Container.RegisterSingleton(
				() => new GeneralFilterLogger<IAntivirusTransportMessage>(
					watchdogContainer.CommonContainer.CurrentTimeProvider(),
					watchdogContainer.WatchdogLoggingContainer.CsvFileLoggerContainer.CsvLogger(),
					watchdogContainer.SupportInformationLogger()));

			_componentLoggerForTransport = RegisterSingleton(
				() =>
					new ComponentLogger(watchdogContainer.WatchdogLoggingContainer.Logger(),
						watchdogContainer.StartupContainer.LoggerEventsContainer.LoggerEventRegistry(),
						"AntivirusScanner"));

			// Header name taken from the resource provider; it is reused by the switch,
			// bases-status, address and signature filters and by the fallback processor.
			var antivirusInterceptorStatusHeaderName = RegisterSingleton(() => watchdogContainer.CommonContainer.ResourceProvider().GetString_Antivirus_NewHeaderName_InterceptorStatus());

			// The lambda reads _antivirusTransportSettings when it runs, so the filter must not be
			// built before that field is assigned further down.
			var antivirusTransportSwitchBasedFilter = RegisterFilter(
				() => new AntivirusTransportSwitchBasedFilter(filterLogger(), antivirusInterceptorStatusHeaderName(), _antivirusTransportSettings()));

			var attachmentFilteringSwitchBasedFilter = RegisterSingleton(
				() => new AttachmentFilteringSwitchBasedFilter(filterLogger(), watchdogContainer.CommonContainer.ResourceProvider(), _antivirusTransportSettings()));

			var licensingComponentLogger = RegisterSingleton(
				() =>
					new ComponentLogger<LicensingEventType>(watchdogContainer.WatchdogLoggingContainer.Logger(),
						watchdogContainer.StartupContainer.LoggerEventsContainer.LoggerEventRegistry(),
						"Licensing"));

			// Statistics sink under the "AntivirusTransport" name, used by the license and address
			// filters and by the StatisticsWriter action.
			var statisticsComponentDataSink = RegisterSingleton(
				() => antivirusCommonFeatureContainer.CreateComponentDataSink("AntivirusTransport"));

			// Builds the license filter's parameter object on first use; the licensing logger and
			// the statistics sink are passed as lambdas, so the filter receives factories rather
			// than ready instances.
			var antivirusTransportLicenseBasedFilter = RegisterFilter(
				() =>
				{
					var serverFqdn = watchdogContainer.ServerFqdn();
					var resourceProvider = watchdogContainer.CommonContainer.ResourceProvider();

					var filterParameters = new LicenseBasedFilterParameters<IAntivirusTransportMessage>(
						filterLogger(),
						serverFqdn,
						resourceProvider,
						watchdogContainer.BaseLicensingContainer.LicensingStatusProvider,
						() => licensingComponentLogger(),
						() => statisticsComponentDataSink());

					// The header name given here is the attachment-filter interceptor status
					// string, not antivirusInterceptorStatusHeaderName.
					return new AntivirusTransportLicenseBasedFilter(
						filterParameters,
						resourceProvider.GetString_AntivirusAttachmentFilter_NewHeaderName_InterceptorStatus());
				});

			// Settings are assigned through an object initializer rather than the constructor, so
			// they are set right after the filter is created.
			var antivirusTransportAntivirusStampBasedFilter = RegisterFilter(
				() => new AntivirusTransportStampBasedFilter(filterLogger())
				{
					AntivirusSettings = _antivirusTransportSettings()
				});

			// Combines the shared header name with the bases status provider from the common
			// anti-virus container.
			var antivirusTransportBasesStatusBasedFilter = RegisterSingleton(
				() =>
					new AntivirusTransportBasesStatusBasedFilter(
						filterLogger(),
						antivirusInterceptorStatusHeaderName(),
						antivirusCommonFeatureContainer.AntivirusBasesStatusProvider()));

			// Fallback handler created with FilterAction.PassThrough; it sits first in the handler
			// list, ahead of the core TransportProcessor.
			var antivirusTransportFallbackProcessor = RegisterLoggingSingleton<IHandler<AntivirusProcessorTask<IAntivirusTransportMessage>>>(() =>
				new AntivirusTransportFallbackProcessor(FilterAction.PassThrough,
					antivirusInterceptorStatusHeaderName()), _componentLoggerForTransport);

			// InlineInitializer runs the lambda on the new engine logger, which attaches its
			// OnMessageScanned to the scanner's event; the action list later only fetches this
			// singleton.
			var antivirusTransportEngineLogger = RegisterSingleton(
				() =>
					InlineInitializer.Initialize(
						new AntivirusEngineLogger<IAntivirusTransportMessage, IAntivirusTransportMessageScanContext>
						(
							antivirusCommonFeatureContainer.AntivirusEngineComponentLogger(),
							watchdogContainer.CommonContainer.ResourceProvider(),
							watchdogContainer.CommonContainer.ResourceProvider().GetString_Service_Scanning_Antivirus_Engine_ScanningEventRaised()
						),
						x => _antivirusTransportCoreProcessor().MessageScannedByAntivirus += x.OnMessageScanned));

			// One set of backup parameters under the "AntivirusTransport" name is shared by the
			// anti-virus and attachment-filter backupers.
			var backuperParameters = RegisterSingleton(() => watchdogContainer.WatchdogBackupContainer
				.CreateBackuperParameters("AntivirusTransport", _componentLoggerForTransport()));

			// Both deleted-attachment info providers take the UI culture, the configuration
			// manager and the template transformer; one serves anti-virus actions, the other
			// attachment filtering.
			var antivirusDeletedAttachmentsInfoProvider = RegisterSingleton(
				() =>
					new AntivirusDeletedAttachmentsInfoProvider(
						watchdogContainer.CommonContainer.UiCulture(),
						watchdogContainer.ConfigurationContainer.ConfigManager(),
						watchdogContainer.TemplateTransformer()));

			var attachmentFilteringDeletedAttachmentsInfoProvider = RegisterSingleton(
				() =>
					new AttachmentFilteringDeletedAttachmentsInfoProvider(watchdogContainer.CommonContainer.UiCulture(),
						watchdogContainer.ConfigurationContainer.ConfigManager(),
						watchdogContainer.TemplateTransformer()));

			// Building this list creates every post-scan action and attaches each one's handler to
			// MessageScannedByAntivirus; the list itself is only used to force that creation. For
			// AttachmentFilteringMessageSubjectModifier the handler attached is the type's static
			// OnMessageScanned.
			var antivirusActionsArrayForTransport = RegisterSingleton(() => new List<object>
			{
				InlineInitializer.Initialize(new AntivirusOnTransportBusinessRuleActionChooser(_antivirusTransportSettings(), antivirusDeletedAttachmentsInfoProvider()), x => _antivirusTransportCoreProcessor().MessageScannedByAntivirus += x.OnMessageScanned),
				InlineInitializer.Initialize(new AntivirusTransportMessageBackuper(backuperParameters(), _antivirusTransportSettings(), watchdogContainer.CommonContainer.ResourceProvider()), x => _antivirusTransportCoreProcessor().MessageScannedByAntivirus += x.OnMessageScanned),
				InlineInitializer.Initialize(new AntivirusStampModifier<TransportAntivirusActionSettings>(_antivirusTransportSettings()), x => _antivirusTransportCoreProcessor().MessageScannedByAntivirus += x.OnMessageScanned),
				InlineInitializer.Initialize(new MessageHeadersWriter(watchdogContainer.CommonContainer.ResourceProvider()), x => _antivirusTransportCoreProcessor().MessageScannedByAntivirus += x.OnMessageScanned),
				InlineInitializer.Initialize(new MessageSubjectModifier(_antivirusTransportSettings(), watchdogContainer.AcceptedDomainsProvider()), x => _antivirusTransportCoreProcessor().MessageScannedByAntivirus += x.OnMessageScanned),

				InlineInitializer.Initialize(
					new StatisticsWriter(
						AntivirusStatisticsElementSource.Transport,
						statisticsComponentDataSink(),
						watchdogContainer.ServerFqdn()),
					x => _antivirusTransportCoreProcessor().MessageScannedByAntivirus += x.OnMessageScanned),

				antivirusTransportEngineLogger(),
				InlineInitializer.Initialize(_antivirusTransportProcessedEmailNotifier(), x => _antivirusTransportCoreProcessor().MessageScannedByAntivirus += x.HandleProcessedMessage),

				InlineInitializer.Initialize(new AttachmentFilteringTransportBusinessRulesActionChooser(attachmentFilteringDeletedAttachmentsInfoProvider()), x => _antivirusTransportCoreProcessor().MessageScannedByAntivirus += x.OnMessageScanned),
				InlineInitializer.Initialize(new AttachmentFilterMessageBackuper(backuperParameters(), _antivirusTransportSettings(), watchdogContainer.CommonContainer.ResourceProvider()), x => _antivirusTransportCoreProcessor().MessageScannedByAntivirus += x.OnMessageScanned),
				InlineInitializer.Initialize(new AttachmentFilteringMessageHeadersWriter(watchdogContainer.CommonContainer.ResourceProvider()), x => _antivirusTransportCoreProcessor().MessageScannedByAntivirus += x.OnMessageScanned),
				InlineInitializer.Initialize(new AttachmentFilteringMessageSubjectModifier(), x => _antivirusTransportCoreProcessor().MessageScannedByAntivirus += AttachmentFilteringMessageSubjectModifier.OnMessageScanned),
				InlineInitializer.Initialize(_attachmentFilteringMessageProcessedNotifier(),
					x =>
						_antivirusTransportCoreProcessor().MessageScannedByAntivirus += x.HandleProcessedMessage),
				InlineInitializer.Initialize(new AntivirusMessageSclModifier(), x => _antivirusTransportCoreProcessor().MessageScannedByAntivirus += x.OnMessageScanned)
			});

			// One provider factory is shared by both notification builders; its UpdateStatusSubset
			// property is registered with the persistence manager.
			var antivirusMessageEntityProviderFactory = watchdogContainer.RegisterSingletonWithPersistenceManager(
				() => new AntivirusMessageEntityProviderFactory<IAntivirusTransportMessage, IAntivirusTransportMessageScanContext>(
					watchdogContainer.CommonContainer.ResourceProvider(),
					watchdogContainer.CommonContainer.RegionalSettingsCulture()),
				(configurer, item) =>
				{
					configurer
						.AddPersistedProperty(() => item.UpdateStatusSubset);
				});

			// Anti-virus notification builder using the shared entity provider factory and the
			// transport action settings type.
			var antivirusTransportMessageBuilder = RegisterSingleton(
				() =>
					new NotificationBuilderForAntivirusWithAttachmentRemoving
						<IAntivirusTransportMessage, IAntivirusTransportMessageScanContext, TransportAntivirusActionSettings>(
						watchdogContainer.TemplateTransformer(),
						antivirusMessageEntityProviderFactory(),
						watchdogContainer.CommonContainer.ResourceProvider(),
						_antivirusTransportSettings()));

			// Attachment-filtering notification builder; it takes no settings object, unlike the
			// anti-virus builder.
			var attachmentFilteringMessageBuilder = RegisterSingleton(
				() =>
					new AttachmentFilteringNotificationBuilder(
						watchdogContainer.TemplateTransformer(), antivirusMessageEntityProviderFactory(),
						watchdogContainer.CommonContainer.ResourceProvider()));

			// Handler list passed to AntivirusTransportProcessorCore, with the fallback processor
			// ahead of the scanning TransportProcessor.
			var antivirusProcessorArrayForTransport = RegisterSingleton(
				() =>
				{
					// The return value is ignored; the call exists so all actions are created and
					// subscribed to the scanner's event before the handler list is handed out.
					// Without it, a scanned message could raise the event with no actions
					// attached.
					antivirusActionsArrayForTransport();

					return new List<IHandler<AntivirusProcessorTask<IAntivirusTransportMessage>>>
					{
						antivirusTransportFallbackProcessor(),
						_antivirusTransportCoreProcessor()
					};
				});

			// Reactive-tests logger for message-filter events, used by the address filter.
			var antivirusTransportMessageFilterLogger = RegisterSingleton(
				() =>
					watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<MessageFilterEvents>(
						"AntivirusTransport"));

			// The statistics sink is passed as a lambda, like in the license filter, while the
			// server FQDN is resolved when the filter is built.
			var antivirusTransportAddressBasedFilter = RegisterFilter(
				() => new AntivirusTransportAddressBasedFilter(filterLogger(), _componentLoggerForTransport(),
					antivirusTransportMessageFilterLogger(), antivirusInterceptorStatusHeaderName(),
					_antivirusTransportSettings(),
					() => statisticsComponentDataSink(), watchdogContainer.ServerFqdn()));

			// Attachment-filtering header name, passed as the last argument to
			// AntivirusTransportProcessorCore.
			var attachmentFilteringInterceptorStatusHeaderName =
				RegisterSingleton(
					() => watchdogContainer.CommonContainer.ResourceProvider().GetString_AttachmentFiltering_NewHeaderName_InterceptorStatus(
						));

			// Validates signature headers through the watchdog validator and reports under the
			// anti-virus interceptor header name.
			var signatureBasedFilter = RegisterSingleton(
				() => new HeaderWithSignatureBasedFilter<IAntivirusTransportMessage>(
					watchdogContainer.SignatureHeadersValidator(),
					antivirusInterceptorStatusHeaderName(),
					watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<MessageFilterEvents>("AntivirusTransport"),
					filterLogger()));

			// Bases-status and license filters form the common group, passed to the core
			// separately from the anti-virus-only and bulk-message groups.
			var commonTransportFilters = RegisterSingleton(() => new List<IAntivirusTransportPreprocessFilter>
			{
				antivirusTransportBasesStatusBasedFilter(),
				antivirusTransportLicenseBasedFilter()
			});

			// Anti-virus-only group: the stamp filter first, then the address filter.
			var antivirusTransportFilters = RegisterSingleton(() => new List<IAntivirusTransportPreprocessFilter>
			{
				antivirusTransportAntivirusStampBasedFilter(),
				antivirusTransportAddressBasedFilter()
			});

			// Bulk-message scan-result header name, shared by the bulk switch and address filters
			// and by the bulk-message processor.
			var bulkMessagesFilterStatusHeaderName =
				RegisterSingleton(
					() => watchdogContainer.CommonContainer.ResourceProvider().GetString_BulkMessagesFiltering_NewHeaderName_ScanResult(
						));

			// Sender matcher built on the transport settings; the bulk address filter uses it
			// together with the accepted domains.
			var bulkMessagesFilteringSenderAddressMatcher = RegisterSingleton(
				() =>
					new BulkMessagesFilteringSenderAddressMatcher(
						_antivirusTransportSettings()));

			// Bulk-message switch filter, reading the same settings instance as the anti-virus
			// switch filter.
			var bulkMessagesFilteringSwitchBasedFilter = RegisterFilter(
				() =>
					new BulkMessagesFilteringSwitchBasedFilter(filterLogger(),
						bulkMessagesFilterStatusHeaderName(),
						_antivirusTransportSettings()));

			var bulkMessagesFilteringAddressBasedFilter = RegisterFilter(
				() =>
					new BulkMessagesFilteringAddressBasedFilter(filterLogger(),
						bulkMessagesFilteringSenderAddressMatcher(),
						watchdogContainer.AcceptedDomainsProvider(),
						bulkMessagesFilterStatusHeaderName()));

			// Bulk-message filter group: the switch filter first, then the address filter.
			var bulkMessagesFilteringTransportFilters = RegisterSingleton(() => new List<IAntivirusTransportPreprocessFilter>
			{
				bulkMessagesFilteringSwitchBasedFilter(),
				bulkMessagesFilteringAddressBasedFilter()
			});

			// The registration receives both an accessor to the field being assigned and a default
			// factory of one minute.
			_bulkMessagesFilterStateCleaningInterval = RegisterOverridableSingleton(() => _bulkMessagesFilterStateCleaningInterval,
				() => TimeSpan.FromMinutes(1));

			// Bulk filter driven by the current time, the settings, the delayed-job scheduler and
			// the state-cleaning interval read from the overridable registration.
			var bulkMessagesFilter = RegisterSingleton(
				() => new BulkMessagesFilter(watchdogContainer.CommonContainer.CurrentTimeProvider(),
					_antivirusTransportSettings(), watchdogContainer.SchedulerDelayedJobExecuter(), _bulkMessagesFilterStateCleaningInterval()));

			// CSV scanning logger for the bulk-message processor, reporting under the
			// "BulkMessagesProcessor" name with a fixed line prefix.
			var bulkMessagesFilteringScanningLogger =
				Container.RegisterSingleton(
					() => new BulkMessagesTransportScanningLogger(
						watchdogContainer.CreateComponentLogger<ScanningLoggerEvents>("AntivirusScanner"),
						"BulkMessagesProcessor",
						watchdogContainer.CommonContainer.CurrentTimeProvider(),
						watchdogContainer.WatchdogLoggingContainer.CsvFileLoggerContainer.CsvLogger(),
						"Bulk Messages filter processed the message:\t",
						watchdogContainer.AcceptedDomainsProvider()));

			// Notification interval defaults to one hour and can be overridden like the other
			// intervals.
			_bulkMessagesFilterNotificationInterval = RegisterOverridableSingleton(() => _bulkMessagesFilterNotificationInterval,
				() => TimeSpan.FromHours(1));

			// Three properties of the notifier are registered for persistence: the notification
			// list, the e-mail sending settings and the bulk-message settings.
			var bulkMessagesFilteringNotifier = watchdogContainer.RegisterSingletonWithPersistenceManager(
				() => new BulkMessagesFilteringNotifier(watchdogContainer.WatchdogLoggingContainer.AsyncEmailSender(),
					watchdogContainer.CommonContainer.CurrentTimeProvider(),
					watchdogContainer.CommonContainer.ResourceProvider(),
					watchdogContainer.TemplateTransformer(),
					watchdogContainer.EventLog(),
					_bulkMessagesFilterNotificationInterval()),
				(configurator, notifier) => configurator
					.AddPersistedProperty(() => notifier.NotificationList)
					.AddPersistedProperty(() => notifier.EmailSendingSettings)
					.AddPersistedProperty(() => notifier.BulkMessagesFilteringSettings));

			// Joins the bulk filter, header name, scanning logger and notifier; its
			// BulkMessagesFilteringSettings property is persisted.
			var bulkMessagesFilteringProcessor = watchdogContainer.RegisterSingletonWithPersistenceManager(
				() => new BulkMessagesFilteringProcessor(bulkMessagesFilter(), bulkMessagesFilterStatusHeaderName(),
					bulkMessagesFilteringScanningLogger(),
					bulkMessagesFilteringNotifier()), (configurator, processor) => configurator.AddPersistedProperty(() => processor.BulkMessagesFilteringSettings));

			// Reactive object logger for message-processor events, passed to the core.
			var reactiveTestsMessageProcessorLogger = RegisterSingleton(
				() => watchdogContainer.ReactiveTestsDefaultContainer.CreateObjectLogger<MessageProcessorEvents>("AntivirusTransport"));

			// Reactive logger for action-applying events; the core receives it wrapped in a
			// FilterActionReactiveLogger.
			var antivirusTransportActionApplyingLogger = RegisterSingleton(
				() => watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<FilterActionApplyingEvents>("AntivirusTransport"));

			// Resolves which attachment-filtering rules apply, from the settings and accepted
			// domains.
			var attachmentFilteringApplicableRulesProvider = RegisterSingleton(() =>
				new AttachmentFilteringApplicableRulesProvider(
					_antivirusTransportSettings(),
					watchdogContainer.AcceptedDomainsProvider(),
					_componentLoggerForTransport()));

			// Invoking this factory builds the filter groups, the handler list and the bulk
			// processor, and through the handler list also every post-scan action. Only
			// MessageHeadersWriteSettings of the core is persisted.
			var antivirusTransportProcessorCore = watchdogContainer.RegisterSingletonWithPersistenceManager(
				() => new AntivirusTransportProcessorCore(
					signatureBasedFilter(),
					antivirusTransportSwitchBasedFilter(),
					attachmentFilteringSwitchBasedFilter(),
					commonTransportFilters(),
					antivirusTransportFilters(),
					bulkMessagesFilteringTransportFilters(),
					antivirusProcessorArrayForTransport(),
					bulkMessagesFilteringProcessor(),
					watchdogContainer.DeadlockWatcher(),
					_componentLoggerForTransport(),
					reactiveTestsMessageProcessorLogger(),
					new FilterActionReactiveLogger(antivirusTransportActionApplyingLogger()),
					watchdogContainer.CommonContainer.ResourceProvider(),
					watchdogContainer.CommonContainer.RegionalSettingsCulture(),
					_performanceCounterRepository(),
					attachmentFilteringApplicableRulesProvider(),
					attachmentFilteringInterceptorStatusHeaderName()),
				(configurator, transportProcessorCore) => configurator
					.AddPersistedProperty(() => transportProcessorCore.MessageHeadersWriteSettings));

			// Component logger for message-handler events under the "AntivirusTransportAgent"
			// name, used by the result logger.
			var messageHandlerComponentLogger = RegisterSingleton(() =>
				WatchdogContainer.CreateComponentLogger<MessageHandlerLoggerEvents>(
					"AntivirusTransportAgent"));

			// The inner lambda defers building AntivirusTransportProcessor, and with it the whole
			// core graph, until the lazy wrapper invokes it; the logging registration takes
			// _componentLoggerForTransport through a lambda.
			AntivirusTransportProcessor = RegisterLoggingSingleton<IAntivirusTransportProcessor>(
				() => new AntivirusTransportProcessorLazyWrapper(() =>
					new AntivirusTransportProcessor(antivirusTransportProcessorCore(), CreateObjectLogger<InterceptorEvents>(),
						watchdogContainer.CommonContainer.ExecutionContextManager(),

						new MessageProcessingResultLogger(
							messageHandlerComponentLogger(),
							watchdogContainer.CommonContainer.ResourceProvider().GetString_Interceptor_Transport_Antivirus_ActOnMessage()))),
				() => _componentLoggerForTransport());

			// This overload takes an accessor to its own field, the factory and the persistence
			// configurer; the notifier uses the recipient address provider, which is assigned just
			// below.
			_antivirusTransportProcessedEmailNotifier = watchdogContainer.RegisterSingletonWithPersistenceManager(
				() => _antivirusTransportProcessedEmailNotifier,
				() => new AntivirusTransportMessageProcessedNotifier(
					watchdogContainer.WatchdogLoggingContainer.AsyncEmailSender(),
					antivirusCommonFeatureContainer.EventLogWriter(),
					watchdogContainer.KscIntegrationContainer.EventsNotifier(),
					antivirusTransportMessageBuilder(),
					_antivirusTransportMessageRecipientNotificationAddressListProvider(),
					watchdogContainer.WatchdogRollingFileTraceListener(),
					watchdogContainer.KernelLogger(),
					watchdogContainer.WatchdogLoggingContainer.AntivirusTransportDetectLoggingFacility(),
					watchdogContainer.AcceptedDomainsProvider()),
				(configurer, item) =>
					configurer
						.AddPersistedProperty(() => item.EmailSendingSettings)
						.AddPersistedProperty(() => item.NotificationList));

			// Attachment-filtering notifier built the same way, from the attachment-filtering
			// builder; it persists the same two properties.
			_attachmentFilteringMessageProcessedNotifier = watchdogContainer.RegisterSingletonWithPersistenceManager(
				() => _attachmentFilteringMessageProcessedNotifier,
				() => new AttachmentFilteringMessageProcessedNotifier(
					watchdogContainer.WatchdogLoggingContainer.AsyncEmailSender(),
					antivirusCommonFeatureContainer.EventLogWriter(),
					attachmentFilteringMessageBuilder(),
					_antivirusTransportMessageRecipientNotificationAddressListProvider(),
					watchdogContainer.WatchdogRollingFileTraceListener(),
					watchdogContainer.KernelLogger(),
					watchdogContainer.AcceptedDomainsProvider(),
					watchdogContainer.KscIntegrationContainer.EventsNotifier()),
				(configurer, item) =>
					configurer
						.AddPersistedProperty(() => item.EmailSendingSettings)
						.AddPersistedProperty(() => item.NotificationList));

			// Stateless address-list provider created through Container.RegisterSingleton with no
			// dependencies.
			_antivirusTransportMessageRecipientNotificationAddressListProvider = Container.RegisterSingleton(
				() => new AntivirusTransportMessageRecipientNotificationAddressListProvider());

			// Overridable keyword scan limits, read when TransportProcessor is built and passed to
			// it as KeywordsScanSettings.
			_totalKeywordsTimeout = RegisterOverridableSingleton(() => _totalKeywordsTimeout, () => TimeSpan.FromMinutes(3));
			_perKeywordTimeout = RegisterOverridableSingleton(() => _perKeywordTimeout, () => TimeSpan.FromSeconds(10));

			// Keyword scanner composed of a new text parser and a new matcher, with the object
			// store and time provider.
			var keywordsScanner = RegisterSingleton(
				() => new KeywordsScanner(
					new EmailTextParser(),
					new KeywordsMatcher(),
					watchdogContainer.ObjectStoreContainer.ObjectStore(),
					watchdogContainer.CommonContainer.CurrentTimeProvider(),
					watchdogContainer.KernelLogger()));

			// How often keyword timeouts are logged; one hour unless overridden.
			_keywordsTimeoutLoggingInterval = RegisterOverridableSingleton(() => _keywordsTimeoutLoggingInterval, () => TimeSpan.FromHours(1));

			// The scanning TransportProcessor; it combines the anti-virus scanner from the common
			// facade container with the keyword scanner and its limits.
			_antivirusTransportCoreProcessor = RegisterSingleton(() => new TransportProcessor(
				_antivirusTransportSettings(),
				_antivirusTransportScanningLogger(),
				_performanceCounterRepository(),
				antivirusCommonFeatureContainer.AntivirusScannerFacadeContainer.AntivirusScanner(),
				keywordsScanner(),
				new KeywordsScanSettings(
					_totalKeywordsTimeout(),
					_perKeywordTimeout()),
				watchdogContainer.ObjectStoreContainer.ObjectStore(),
				watchdogContainer.CommonContainer.ResourceProvider(),
				_componentLoggerForTransport(),
				watchdogContainer.EventLog(),
				watchdogContainer.CommonContainer.CurrentTimeProvider(),
				_keywordsTimeoutLoggingInterval()));

			// The settings start as a fresh TransportAntivirusSettings passed through
			// InitializeAntivirusSettings of the common container; the configurer lists the
			// properties the persistence manager keeps.
			_antivirusTransportSettings = watchdogContainer.RegisterSingletonWithPersistenceManager(
				() => _antivirusTransportSettings,
				() =>
					antivirusCommonFeatureContainer.InitializeAntivirusSettings<TransportAntivirusSettings, TransportAntivirusActionSettings>(
						new TransportAntivirusSettings()),
				(configurer, item) =>
				{
					// Thirteen properties are persisted, covering attachment filtering, general
					// and action settings, exclusions, update and licensing status, subject
					// prefixes and bulk-message settings.
					configurer
						.AddPersistedProperty(() => item.TransportAttachmentFilteringSettings)
						.AddPersistedProperty(() => item.TransportRuleBasedGroupExpandedUsersAttachmentFilteringRules)
						.AddPersistedProperty(() => item.TransportGeneralSettings)
						.AddPersistedProperty(() => item.TransportActionSettings)
						.AddPersistedProperty(() => item.CommonSettings)
						.AddPersistedProperty(() => item.KsnCloudSettingsSubset)
						.AddPersistedProperty(() => item.ExclusionSettings)
						.AddPersistedProperty(() => item.ExcludedEmailAddressesSettings)
						.AddPersistedProperty(() => item.UpdateStatus)
						.AddPersistedProperty(() => item.LicensingStatus)
						.AddPersistedProperty(() => item.AntivirusSubjectPrefixSettings)
						.AddPersistedProperty(() => item.BulkMessagesFilteringSenderScanExclusions)
						.AddPersistedProperty(() => item.BulkMessagesFilteringSettings);
				});

			// CSV scanning logger for anti-virus results under the "AntivirusTransportAgent" name,
			// with a fixed line prefix.
			_antivirusTransportScanningLogger = Container.RegisterSingleton(
				() =>
					new AntivirusTransportScanningLogger(
						watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<ScanningLoggerEvents>("AntivirusScanner"),
						"AntivirusTransportAgent",
						watchdogContainer.CommonContainer.CurrentTimeProvider(),
						watchdogContainer.WatchdogLoggingContainer.CsvFileLoggerContainer.CsvLogger(),
						"Anti-virus protection for the Hub Transport role processed the message:\t",
						watchdogContainer.AcceptedDomainsProvider()));

			// Counters are created under the transport anti-virus category name from the resource
			// provider and keyed by verdict type.
			_performanceCounterRepository = Container.RegisterSingleton(
				() => new PerformanceCounterRepositoryWithVerdicts<BusinessRulesAntivirusVerdict>(AntivirusPerformanceCounterSet.Instance,
					new PerformanceCounterFactory(
						watchdogContainer.CommonContainer.ResourceProvider().GetString_PerformanceCounters_TransportAntivirusCategoryName(),
						watchdogContainer.PerformanceCounterCategoriesManager(),
						watchdogContainer.PerformanceCountersTicksCountProvider())));

			// Passes this last, once every field has been assigned, so the optional container can
			// use any factory registered here.
			OptionalContainerLoader
				.Load("Renvilia.Containers.ReactiveTests.Optional.AntivirusTransportFeatureReactiveTestsOptionalContainer",
					new object[] { container, eagerObjectsInitializer, watchdogContainer, this });
		}

		/// <summary>
		/// Get-only property, set once in the constructor; callers invoke it to obtain the lazy
		/// processor wrapper.
		/// </summary>
		public Func<IAntivirusTransportProcessor> AntivirusTransportProcessor { get; }

		/// <summary>
		/// Registers a preprocess filter as a logging singleton that reports through the transport
		/// component logger.
		/// </summary>
		Func<IAntivirusTransportPreprocessFilter> RegisterFilter(
			Func<IAntivirusTransportPreprocessFilter> createFilter)
		{
			return RegisterLoggingSingleton<IAntivirusTransportPreprocessFilter>(createFilter,
				_componentLoggerForTransport);
		}

		/// <summary>
		/// Creates a reactive object logger for event type T under the fixed "AntivirusTransport"
		/// name.
		/// </summary>
		IReactiveEventPublisher<T> CreateObjectLogger<T>() where T : struct
		{
			return WatchdogContainer.ReactiveTestsDefaultContainer.CreateObjectLogger<T>("AntivirusTransport");
		}
	}
}
