/*
 * Wires the anti-spam and anti-phishing scanning feature into a lightweight container. The
 * constructor registers lazy factory delegates for the preprocess filters, the scan processor and
 * its post-processors, statistics, content reputation, and the updating, compiling, backing up and
 * smoke testing of signature bases. A lambda reads a field only when it runs, so a registration
 * may use a field assigned further down; calling such a delegate before that field is set would
 * hit a null delegate. Post-processors subscribe to MessageScanned only when their factory runs,
 * so the processor core factory resolves them first. Some objects are handed to an eager
 * initializer, and objects that carry settings list their properties for the persistence manager.
 */
namespace Renvilia.Containers.Antispam
{
	using System;
	using System.Collections.Generic;

	using BusinessRules.Antispam;
	using BusinessRules.Antispam.AddressMatching;
	using BusinessRules.Antispam.Antiphishing;
	using BusinessRules.Antispam.Antiphishing.PreprocessFilters;
	using BusinessRules.Antispam.ContentReputation;
	using BusinessRules.Antispam.ContentReputation.Statistics;
	using BusinessRules.Antispam.OnScanActions;
	using BusinessRules.Antispam.PreprocessFilters;
	using BusinessRules.Antispam.PreprocessFilters.SenderIpFilter;
	using BusinessRules.Antispam.Statistics;
	using BusinessRules.Scanning;
	using BusinessRules.Scanning.Logging;
	using BusinessRules.Scanning.Transport;

	using Common.Configuration.Diagnostics;
	using Common.Containers;
	using Common.Dashboard;
	using Common.Licensing;
	using Common.PerformanceCounters;
	using Common.UserScanExclusion;

	using Configuration.SecurityForExchange.Antispam.Engine;
	using Configuration.SecurityForExchange.Updates;

	using Enterprise.Common;
	using Enterprise.Common.Ksn;
	using Enterprise.Common.LiteContainer;
	using Enterprise.Common.LiteContainer.EagerInitialization;
	using Enterprise.Common.Localizing;
	using Enterprise.Common.Logging;
	using Enterprise.Common.Logging.ExecutionContext;
	using Enterprise.Common.Logging.Reactive;
	using Enterprise.Common.Mailing;
	using Enterprise.Common.PerformanceCounters;
	using Enterprise.Common.Services;
	using Enterprise.Common.Services.ServiceProcessManagement;
	using Enterprise.Common.Threading;
	using Enterprise.Common.Utilities;
	using Enterprise.Configuration;
	using Enterprise.Configuration.Storage;
	using Enterprise.Configuration.Subsets;
	using Enterprise.Configuration.Subsets.Logging;
	using Enterprise.Configuration.Subsets.Updates;
	using Enterprise.Eka.Interfaces.ZufLight;
	using Enterprise.Licensing;
	using Enterprise.Logging;
	using Enterprise.Logging.AdvancedProtection;
	using Enterprise.Scanning.Antispam;
	using Enterprise.Scanning.Common;
	using Enterprise.Scheduling;
	using Enterprise.Scheduling.Managing.TaskFactories;
	using Enterprise.Scheduling.Remote;
	using Enterprise.Statistics.Core;
	using Enterprise.Statistics.Schema;
	using Enterprise.Updater.Tasks;
	using Enterprise.Updater.Tasks.Interfaces;
	using Enterprise.Updater.Tasks.UpdaterTransactions;

	using Exchange.Scanning.Antispam.Interfaces;

	using InterceptorContext;
	using InterceptorContext.ContentReputation;
	using InterceptorContext.Containers;

	using Renvilia.Containers.Watchdog;
	using Renvilia.Ksc.Integration.Interfaces;

	using global::Updater.BusinessRules.SecurityForExchange;

	using global::Watchdog.Implementation.Scheduling;

	using AntispamConfigurationProvider = BusinessRules.Antispam.AntispamConfigurationProvider;
	using AntispamCompiler = global::Updater.BusinessRules.SecurityForExchange.AntispamCompiler;
	using FileOperator = Enterprise.Updater.Tasks.FileOperator;
	using OutOfProcessAntispamCompiler = Enterprise.Scanning.Antispam.OutOfProcessAntispamCompiler;

	/// <summary>
	/// Registers every component on the container passed to the base constructor and exposes, as
	/// Func properties, what other containers use: the transport processor, updater transaction
	/// managers, schedule provider and task factory, smoke testers, module checkers and
	/// out-of-process controllers.
	/// </summary>
	public sealed class AntispamFeatureContainer
		: LiteContainerBase, IAntispamFeatureContainer
	{
		/// <summary>
		/// One ReadWriteGuard instance is handed to the scanner facade, the anti-phishing
		/// container, both TerminalBaseProperties, the update controller parameters and the bases
		/// status updater, so all of them coordinate through the same guard.
		/// </summary>
		public Func<IReadWriteGuard> BasesGuard { get; }
		/// <summary>
		/// These five defaults are plain lambdas, not registered singletons, so every call returns
		/// a new ComponentInstallationServices object, which each of the five interface types here
		/// can hold.
		/// </summary>
		public Func<IGroupInstallerService> AntispamGroupInstallerService { get; } = () => new ComponentInstallationServices();
		public Func<IGroupInstallerService> AntiphishingGroupInstallerService { get; } = () => new ComponentInstallationServices();
		public Func<IBasesUpdaterService> AntispamBasesUpdaterService { get; } = () => new ComponentInstallationServices();
		public Func<ISelfDefenderService> AntispamSelfDefenderService { get; } = () => new ComponentInstallationServices();
		public Func<IFolderNamesProvider> AntiphishingFolderNamesProvider { get; } = () => new ComponentInstallationServices();
		public Func<ISubsetStorage> GroupExpandedAntispamMassMailReceiversWhitelistSubsetProvider { get; }
		public Func<IContentReputationStatisticsProvider> ContentReputationStatisticsProvider { get; }

		/// <summary>
		/// Built from the user scan exclusions holder; the holder is registered twice so that its
		/// Value is persisted, as set up in the constructor.
		/// </summary>
		public Func<ISubsetStorage> GroupExpandedAntispamUserScanExclusionsSubsetProvider { get; }
		/// <summary>
		/// Used for normal updates; its rollback reloader gets both the anti-spam and anti-phishing
		/// out-of-process controllers.
		/// </summary>
		public Func<IUpdaterTransactionManager> AntispamUpdaterTransactionManager { get; }
		/// <summary>
		/// Built the same way as AntispamUpdaterTransactionManager, except that the rollback
		/// reloader gets an empty controller array, so a rollback through this manager reloads no
		/// process.
		/// </summary>
		public Func<IUpdaterTransactionManager> AntispamUpdaterTransactionOnServiceStartRollbacker { get; }

		/// <summary>
		/// Maps the task id antispamUpdating to a lazily built updater task; the key must equal the
		/// UpdaterId given to AntispamScheduleProvider.
		/// </summary>
		public Func<StaticTaskFactory> AntispamTaskFactory { get; }
		public Func<IAntispamTransportProcessor> AntispamMessageProcessor { get; }
		public Func<AntispamUpdaterScheduleProvider> AntispamScheduleProvider { get; }
		public Func<BasesBackuperDisablerWrapper> AntispamBasesBackuperDisablerWrapper { get; }
		public Func<IAntispamScannerSmokeTester> AntispamScannerSmokeTester { get; }
		public Func<IContentReputationService> ContentReputationService { get; }
		public Func<IModuleChecker> AntispamScannerChecker { get; }
		public Func<IModuleChecker> AntiphishingScannerChecker { get; }
		public Func<AntispamConfigurationProvider> AntispamConfigurationProvider { get; }
		public Func<IUpdateStatusSubsetRefresher> AntispamBasesStatusUpdater { get; }

		/// <summary>
		/// Settable and five minutes by default. The out-of-process compiler gets a lambda that
		/// calls this property, so a new value assigned later is picked up the next time the
		/// compiler reads it.
		/// </summary>
		public Func<TimeSpan> BasesCompilationTimeout { get; set; }

		/// <summary>
		/// Both controllers are decorated with the same aggregated bases status, which covers the
		/// anti-spam and anti-phishing bases together.
		/// </summary>
		public Func<IProcessServiceInstanceController> AntispamOutprocController { get; }
		public Func<IProcessServiceInstanceController> AntiphishingOutprocController { get; }

		public Func<IMimeParser> MimeParser { get; }

		/// <summary>
		/// Forwarded unchanged from the anti-phishing child container.
		/// </summary>
		public Func<IMelnotecAntiphishingScanner> MelnotecAntiphishingScanner { get; }

		public Func<TrustedMessageChecker> TrustedMessageChecker { get; }

		/// <summary>
		/// Mostly builds delegates and two child containers; components are created when a delegate
		/// is first called. The order of registrations therefore matters only where a value is read
		/// right away, as with the watchdog container field and the child containers.
		/// </summary>
		public AntispamFeatureContainer(
			ILiteContainer container,
			IEagerObjectsInitializer eagerObjectsInitializer,
			WatchdogContainer watchdogContainer)
			: base(container)
		{
			// Must be assigned first: the helper lambdas below read this field, and the
			// notification container on the following lines is created immediately from it.
			_watchdogContainer = watchdogContainer;
			// Local helper delegates captured by the closures below; each call goes back to the
			// watchdog container rather than caching a value here.
			Func<IResourceProvider> resourceProvider = () => _watchdogContainer.CommonContainer.ResourceProvider();
			Func<ICurrentTimeProvider> currentTimeProvider = () => watchdogContainer.CommonContainer.CurrentTimeProvider();
			Func<IPathResolver> dataPathResolver = () => _watchdogContainer.DataPathResolver();
			Func<IPathResolver> installationPathResolver = () => _watchdogContainer.CommonContainer.InstallationPathResolver();
			_basesOutdatedNotificationContainer = BasesOutdatedNotificationContainer.CreateAntispamBasesOutdatedNotificationContainer(container, _watchdogContainer);
			// Queued for the eager initializer, so the bases status notifier is created by it
			// instead of only when something asks for it.
			eagerObjectsInitializer.Add(() => _basesOutdatedNotificationContainer.BasesStatusNotifier());

			// One filter logger is shared by every preprocess filter registered below and by the
			// signature filter; it writes through the CSV logger and the support information
			// logger.
			filterLogger = base.RegisterSingleton(() => new GeneralFilterLogger<IAntispamTransportMessage>(
				currentTimeProvider(),
				_watchdogContainer.WatchdogLoggingContainer.CsvFileLoggerContainer.CsvLogger(),
				_watchdogContainer.WatchdogLoggingContainer.SupportInformationLogger()));

			// Used by the core processor, wrapped in a FilterActionReactiveLogger.
			antispamActionApplyingLogger = RegisterReactiveComponentLogger<FilterActionApplyingEvents>();
			BasesGuard = base.RegisterSingleton(() => new ReadWriteGuard());

			// The facade receives a wrapper lambda rather than the guard, so it resolves the
			// shared BasesGuard singleton only when it needs it.
			antispamScannerFacadeContainer = new AntispamScannerFacadeContainer(container,
				eagerObjectsInitializer,
				watchdogContainer,
				() => BasesGuard());

			// this is passed while most of this container's properties and fields are still
			// unassigned; they are filled in further down this constructor.
			antiphishingFeatureContainer = new Antiphishing.AntiphishingFeatureContainer(container,
				eagerObjectsInitializer,
				this,
				watchdogContainer,
				resourceProvider,
				() => BasesGuard());
			MelnotecAntiphishingScanner = () => antiphishingFeatureContainer.MelnotecAntiphishingScanner();

			// Business rule logger named AntispamScanner, used by filters, processors and the
			// backuper, and an engine logger named AntispamEngine used by the compiler, checker
			// and consistency logger.
			_antispamBusinessRuleComponentLogger = base.RegisterSingleton(() => _watchdogContainer.CreateComponentLogger("AntispamScanner"));
			antispamEngineComponentLogger = base.RegisterSingleton(() => _watchdogContainer.CreateComponentLogger<LogLevel>("AntispamEngine"));
			// Overridable flag, false by default. Its value is read when
			// AntispamConfigurationProvider and OutboundMailDetectsLogWriter are created, so a
			// change made after those singletons exist does not reach them.
			_isSilentOutboundAntispamDetectionEnabled = base.RegisterOverridableSingleton<bool>(() => _isSilentOutboundAntispamDetectionEnabled, () => false);

			// Registered with the persistence manager: the callback lists the fourteen settings
			// properties of the created provider that are added as persisted properties. The
			// provider also gets a feature checker built on the licensing status provider.
			AntispamConfigurationProvider =
				watchdogContainer.RegisterSingletonWithPersistenceManager(
					() => AntispamConfigurationProvider,
					() =>
						new AntispamConfigurationProvider(
							_watchdogContainer.ConfigurationContainer.ConfigManager(),
							watchdogContainer.CommonContainer.ProductVersion(),
							new ProductFeaturesFunctionalityChecker(_watchdogContainer.BaseLicensingContainer.LicensingStatusProvider()),
							_isSilentOutboundAntispamDetectionEnabled()),
					(configurer, item) =>
						{
							configurer.AddPersistedProperty(() => item.GeneralSettings);
							configurer.AddPersistedProperty(() => item.AdvancedSettings);
							configurer.AddPersistedProperty(() => item.PerformanceSettings);
							configurer.AddPersistedProperty(() => item.ActionSettings);
							configurer.AddPersistedProperty(() => item.AntiphishingSettings);
							configurer.AddPersistedProperty(() => item.AntispamReceiversEmailExclusionList);
							configurer.AddPersistedProperty(() => item.AntispamBlacklistSettings);
							configurer.AddPersistedProperty(() => item.AntispamWhitelistSettings);
							configurer.AddPersistedProperty(() => item.MassMailReceiversEmailExclusionList);
							configurer.AddPersistedProperty(() => item.DnsBlacklistSettings);
							configurer.AddPersistedProperty(() => item.SpamUrlRealtimeBlocklistSettings);
							configurer.AddPersistedProperty(() => item.KsnCloudSettingsSubset);
							configurer.AddPersistedProperty(() => item.MoebiusSettings);
							configurer.AddPersistedProperty(() => item.UpdateStatus);
						});

			// Header name read from resources once and handed to nearly every filter, the
			// signature filter and the fallback processor.
			interceptorStatusHeaderName = base.RegisterSingleton(() => ResourcesBrandInvariantResourceProviderHelper.GetString_Antispam_NewHeaderName_InterceptorStatus(resourceProvider()));

			// RegisterFilter wraps each factory in a logging singleton tied to the business rule
			// logger; these three filters all read AntispamConfigurationProvider.
			antispamSwitchBasedFilter = RegisterFilter(() => new AntispamSwitchBasedFilter(
				filterLogger(),
				AntispamConfigurationProvider(),
				interceptorStatusHeaderName()));

			antispamEngineDisabledSwitchBasedFilter = RegisterFilter(() => new AntispamEngineDisabledSwitchBasedFilter(
				filterLogger(),
				AntispamConfigurationProvider(),
				interceptorStatusHeaderName()));

			antispamBasesStatusBasedFilter = RegisterFilter(() => new AntispamBasesStatusBasedFilter(
				filterLogger(),
				interceptorStatusHeaderName(),
				AntispamConfigurationProvider()));

			licensingComponentLogger = base.RegisterSingleton(() => watchdogContainer.CreateComponentLogger<LicensingEventType>("Licensing"));

			// The licensing status provider is passed as a lambda and the licensing logger as its
			// unresolved delegate, so the filter resolves both itself when it calls them.
			antispamLicenseBasedFilter = RegisterFilter(() => new LicenseBasedFilter(
				filterLogger(),
				resourceProvider(),
				() => _watchdogContainer.BaseLicensingContainer.LicensingStatusProvider(),
				licensingComponentLogger,
				interceptorStatusHeaderName()));

			// Statistics records are tagged with the server FQDN; the same factory instance is
			// shared by every filter that reports statistics.
			antispamStatisticsComponentDataFactory = base.RegisterSingleton<AntispamStatisticsComponentDataFactory>(
				() => new AntispamStatisticsComponentDataFactory(_watchdogContainer.ServerFqdn()));

			// Wraps the statistics component sink with a reactive object logger; filters receive
			// it as a lambda, so it is created on their first report.
			antispamStatisticsComponentDataSink = base.RegisterSingleton(() => new LoggingComponentDataSink(
				CreateObjectLogger<ComponentDataSinkEvents>(),
				_watchdogContainer.WatchdogStatisticsContainer.StatisticsComponentContainer.StatisticsComponentDataSink()));

			antiphishingSizeBasedFilter = RegisterFilter(() => new AntiphishingSizeBasedFilter(
				filterLogger(),
				AntispamConfigurationProvider(),
				interceptorStatusHeaderName()));

			// Shared trusted-message check built on the configuration provider; the outbound
			// filter below uses it.
			TrustedMessageChecker = base.RegisterSingleton(() => new TrustedMessageChecker(AntispamConfigurationProvider()));

			// Receives the data sink as a lambda but the statistics factory as a resolved
			// instance, the same split used by the address, sender, postmaster and IP whitelist
			// filters.
			antispamSclAndOutboundFilter = RegisterFilter(() => new AntispamOutboundFilter(
				filterLogger(),
				watchdogContainer.AcceptedDomainsProvider(),
				AntispamConfigurationProvider(),
				TrustedMessageChecker(),
				interceptorStatusHeaderName(),
				antispamStatisticsComponentDataFactory(),
				() => antispamStatisticsComponentDataSink()));

			// Not registered through RegisterFilter: the signature filter is a plain singleton and
			// is passed to the processor core apart from the preprocess filter array.
			signatureBasedFilter = base.RegisterSingleton(() => new HeaderWithSignatureBasedFilter<IAntispamTransportMessage>(
				watchdogContainer.SignatureHeadersValidator(),
				interceptorStatusHeaderName(),
				watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<MessageFilterEvents>("AntispamScanner"),
				filterLogger()));

			// Listed first in the preprocess filter array given to the processor core.
			commonOutboundFilter = RegisterFilter(() => new CommonSclAndOutboundFilter(
				filterLogger(),
				watchdogContainer.AcceptedDomainsProvider(),
				AntispamConfigurationProvider()));

			// Performance counters go under a category name taken from resources.
			antispamPerformanceCounterFactory = base.RegisterSingleton(() => new PerformanceCounterFactory(
				ResourcesBrandInvariantResourceProviderHelper.GetString_PerformanceCounters_AntispamCategoryName(resourceProvider()),
				watchdogContainer.PerformanceCounterCategoriesManager(),
				watchdogContainer.PerformanceCountersTicksCountProvider()));

			// One repository shared by the core processor and the processor core; counters are
			// grouped by KasStatus verdict.
			performanceCounterRepository = base.RegisterSingleton(() => new PerformanceCounterRepositoryWithVerdicts<KasStatus>(
				AntispamPerformanceCounterSet.Instance,
				antispamPerformanceCounterFactory()));

			// One parser shared by the blacklist and whitelist IP matchers.
			subnetMaskParser = base.RegisterSingleton(() => new SubnetMaskParser());

			// The list is supplied through a getter, so the matcher obtains
			// SenderIpAddressBlacklist from the configuration provider when it calls the getter,
			// not once at creation.
			blacklistIpAddressListMatcher = base.RegisterSingleton(() => new IpAddressListMatcher(
				() => AntispamConfigurationProvider().SenderIpAddressBlacklist,
				subnetMaskParser()));
			blacklistEmailAddressListMatcher = base.RegisterSingleton(() => new BlacklistEmailAddressListMatcher(AntispamConfigurationProvider()));
			// Combines the IP and email blacklist matchers; only the core processor uses the
			// resulting checker.
			blacklistedAddressChecker = base.RegisterSingleton(() => new BlacklistedAddressChecker(blacklistIpAddressListMatcher(),
				blacklistEmailAddressListMatcher()));

			// The sender and recipient mass-mail whitelists each wrap their own matcher in an
			// EmailAddressChecker; both checkers feed the mass-mail after-scan processor.
			massMailWhiteListSenderAddressMatcher = base.RegisterSingleton(() => new MassMailSenderWhitelistAddressListMatcher(AntispamConfigurationProvider()));
			massMailSenderWhitelistAddressChecker = base.RegisterSingleton(
				() => new EmailAddressChecker(massMailWhiteListSenderAddressMatcher()));
			massMailRecipientsWhitelistEmailAddressListMatcher = base.RegisterSingleton(() => new MassMailRecipientsWhitelistEmailAddressListMatcher(AntispamConfigurationProvider()));
			massMailRecipientsWhitelistAddressChecker = base.RegisterSingleton(() => new EmailAddressChecker(massMailRecipientsWhitelistEmailAddressListMatcher()));

			massMailAntispamAfterscanProcessor = base.RegisterSingleton<IAntispamAfterScanProcessor>(() => new AntispamMassMailAfterScanProcessor(
				resourceProvider(),
				massMailSenderWhitelistAddressChecker(),
				massMailRecipientsWhitelistAddressChecker(),
				_antispamBusinessRuleComponentLogger()));

			// _antispamScanner, _antispamScanningLogger and _contentReputationSwitcher are
			// assigned further down; this works because the factory runs only on the first call to
			// antispamCoreProcessor.
			antispamCoreProcessor = base.RegisterSingleton(() => new AntispamProcessor(
				_antispamScanner(),
				blacklistedAddressChecker(),
				massMailAntispamAfterscanProcessor(),
				AntispamConfigurationProvider(),
				_antispamScanningLogger(),
				performanceCounterRepository(),
				watchdogContainer.ObjectStoreContainer.ObjectStore(),
				_antispamBusinessRuleComponentLogger(),
				resourceProvider(),
				new FilterActionReactiveLogger(antispamActionApplyingLogger()),
				_contentReputationSwitcher()));

			// InlineInitializer hands the new chooser to the callback, which subscribes it to the
			// core processor's MessageScanned event, so resolving this singleton also resolves
			// antispamCoreProcessor. Apart from the forced resolution in the processor core
			// factory, nothing here calls this getter.
			antispamFilterActionChooser = base.RegisterSingleton(() =>
				Common.Containers.InlineInitializer.Initialize(
					new FilterActionChooser<AntispamScanResult>(AntispamConfigurationProvider()),
					subscribingObject => antispamCoreProcessor().MessageScanned += subscribingObject.OnMessageScanned));

			antispamMessagePostProcessorReactiveLogger = RegisterReactiveComponentLogger<AntispamMessagePostProcessorsEvents>();

			// Same pattern: the SCL modifier exists and listens to MessageScanned only once
			// something resolves it.
			antispamMessageSclModifier = base.RegisterSingleton(() =>
				Common.Containers.InlineInitializer.Initialize(
					new AntispamMessageSclModifier<AntispamScanResult>(
						AntispamConfigurationProvider(),
						antispamMessagePostProcessorReactiveLogger()),
					subscribingObject => antispamCoreProcessor().MessageScanned += subscribingObject.OnMessageScanned));

			// Header names are read from resources when the writer is created; InterceptorStatus
			// is read again here instead of reusing interceptorStatusHeaderName.
			antispamMessageHeadersWriter = base.RegisterSingleton(
				() => Common.Containers.InlineInitializer.Initialize(
					new MessageHeadersWriter(
						new NewHeaderNames
						{
							Version = ResourcesBrandInvariantResourceProviderHelper.GetString_Antispam_NewHeaderName_Version(resourceProvider()),
							Status = ResourcesBrandInvariantResourceProviderHelper.GetString_Antispam_NewHeaderName_Status(resourceProvider()),
							Method = ResourcesBrandInvariantResourceProviderHelper.GetString_Antispam_NewHeaderName_Method(resourceProvider()),
							Rate = ResourcesBrandInvariantResourceProviderHelper.GetString_Antispam_NewHeaderName_Rate(resourceProvider()),
							Info = ResourcesBrandInvariantResourceProviderHelper.GetString_Antispam_NewHeaderName_Info(resourceProvider()),
							InterceptorStatus = ResourcesBrandInvariantResourceProviderHelper.GetString_Antispam_NewHeaderName_InterceptorStatus(resourceProvider()),
							OutboundInterceptorStatus = ResourcesBrandInvariantResourceProviderHelper.GetString_Antispam_NewHeaderName_OutboundInterceptorStatus(resourceProvider())
						}),
					subscribingObject => antispamCoreProcessor().MessageScanned += subscribingObject.OnMessageScanned));

			// Both subscribed to MessageScanned and registered with the persistence manager, which
			// adds its notification and update status subsets; events are written under the source
			// name AntispamEngine.
			antispamMessageProcessedNotifier = watchdogContainer.RegisterSingletonWithPersistenceManager(
				() => Common.Containers.InlineInitializer.Initialize(
					new AntispamMessageProcessedEventLogNotifier(watchdogContainer.EventLog(),
						watchdogContainer.TemplateTransformer(),
						"AntispamEngine",
						watchdogContainer.CommonContainer.RegionalSettingsCulture(),
						resourceProvider()),
					subscribingObject => antispamCoreProcessor().MessageScanned += subscribingObject.OnMessageScanned),
						(configurator, messageProcessedNotifier) =>
					{
						configurator.AddPersistedProperty(() => messageProcessedNotifier.AntispamNotificationSubset);
						configurator.AddPersistedProperty(() => messageProcessedNotifier.AntispamUpdateStatusSubset);
					});

			// The subject modifier shares the post-processor reactive logger with the SCL
			// modifier.
			antispamMessageSubjectModifier = base.RegisterSingleton(() => Common.Containers.InlineInitializer.Initialize(new MessageSubjectModifier<AntispamScanResult>(
						AntispamConfigurationProvider(), antispamMessagePostProcessorReactiveLogger()),
						subscribingObject => antispamCoreProcessor().MessageScanned += subscribingObject.OnMessageScanned));

			// The backuper's handler is generic, so the subscription names AntispamScanResult
			// explicitly.
			antispamMessageBackuper = base.RegisterSingleton(() => Common.Containers.InlineInitializer.Initialize(
					new MessageBackuper(
						watchdogContainer.WatchdogBackupContainer.CreateBackuperParameters("Antispam", _antispamBusinessRuleComponentLogger()),
						AntispamConfigurationProvider(),
						resourceProvider()),
					subscribingObject => antispamCoreProcessor().MessageScanned += subscribingObject.OnMessageScanned<AntispamScanResult>));
			// Fallback processor built with FilterAction.Pass and the interceptor status header
			// name.
			antispamFallbackProcessor = base.RegisterSingleton(() => new TransportFallbackProcessor<IAntispamTransportMessage>(
				FilterAction.Pass,
				interceptorStatusHeaderName()));

			antispamMessageFilterLogger = RegisterReactiveComponentLogger<MessageFilterEvents>();

			// The postmaster, recipient address, sender address and IP whitelist filters share the
			// message filter reactive logger.
			antispamPostmasterFilter = RegisterFilter(
				() => new PostmasterFilter(
					filterLogger(),
					AntispamConfigurationProvider(),
					_antispamBusinessRuleComponentLogger(),
					antispamMessageFilterLogger(),
					interceptorStatusHeaderName(),
					() => antispamStatisticsComponentDataSink(),
					antispamStatisticsComponentDataFactory()));

			antispamAddressBasedFilter = RegisterFilter(
				() => new RecipientAddressBasedFilter(
					filterLogger(),
					_antispamBusinessRuleComponentLogger(),
					antispamMessageFilterLogger(),
					AntispamConfigurationProvider(),
					interceptorStatusHeaderName(),
					() => antispamStatisticsComponentDataSink(),
					antispamStatisticsComponentDataFactory()));

			// The sender whitelist matcher reads its list from the configuration provider.
			whitelistSenderEmailAddressListMatcher = base.RegisterSingleton(() => new WhitelistSenderEmailAddressListMatcher(AntispamConfigurationProvider()));
			antispamSenderAddressBasedFilter = RegisterFilter(
				() => new SenderAddressBasedFilter(
					filterLogger(),
					whitelistSenderEmailAddressListMatcher(),
					interceptorStatusHeaderName(),
					antispamMessageFilterLogger(),
					() => antispamStatisticsComponentDataSink(),
					antispamStatisticsComponentDataFactory()));

			// The getter calls GetClientIPWhitelist each time the matcher uses it; the subnet
			// parser is shared with the blacklist matcher.
			whitelistIpAddressListMatcher = base.RegisterSingleton(() => new IpAddressListMatcher(
				() => AntispamConfigurationProvider().GetClientIPWhitelist(),
				subnetMaskParser()));
			antispamIpWhitelistBasedFilter = RegisterFilter(
				() => new IpWhitelistBasedFilter(
					filterLogger(),
					whitelistIpAddressListMatcher(),
					interceptorStatusHeaderName(),
					antispamMessageFilterLogger(),
					() => antispamStatisticsComponentDataSink(),
					antispamStatisticsComponentDataFactory()));

			// Overridable, zero by default, read once when the processor core is built.
			_antispamEmptyLoopCyclesCount = base.RegisterOverridableSingleton(() => _antispamEmptyLoopCyclesCount, () => 0L);

			// Each getter below is called only for its side effect. The anti-spam post-processors
			// subscribe themselves to the core processor's MessageScanned event when created and
			// are not otherwise passed to the core, so dropping one of these calls leaves that
			// object uncreated unless something else resolves it.
			antispamMessageProcessorCore = watchdogContainer.RegisterSingletonWithPersistenceManager(() =>
				{
					ResolveObjectRightNow(antispamFilterActionChooser);
					ResolveObjectRightNow(antispamMessageSclModifier);
					ResolveObjectRightNow(antispamMessageHeadersWriter);
					ResolveObjectRightNow(antispamMessageBackuper);
					ResolveObjectRightNow(antispamMessageSubjectModifier);
					ResolveObjectRightNow(antiphishingFeatureContainer.AntiphishingFilterActionChooser);
					ResolveObjectRightNow(antiphishingFeatureContainer.AntiphishingMessageHeadersWriter);
					ResolveObjectRightNow(antiphishingFeatureContainer.AntiphishingMessageSubjectModifier);
					ResolveObjectRightNow(antiphishingFeatureContainer.AntiphishingMessageSclModifier);
					ResolveObjectRightNow(antiphishingFeatureContainer.AntiphishingMessagePclModifier);
					ResolveObjectRightNow(antiphishingFeatureContainer.AntiphishingMessageBackuper);
					ResolveObjectRightNow(antispamSenderAddressBasedFilter);
					ResolveObjectRightNow(antiphishingFeatureContainer.AntiphishingMessageProcessedEventLogNotfier);
					ResolveObjectRightNow(antispamMessageProcessedNotifier);

					// The eight preprocess filters are passed in this array order, followed by one
					// handler array for anti-spam and one for anti-phishing; the persistence
					// manager then adds MessageHeadersWriteSettings of the built core.
					return new AntispamMessageProcessorCore(
					antispamFallbackProcessor(),
					antispamCoreProcessor(),
					antiphishingFeatureContainer.AntiphishingProcessor(),
					signatureBasedFilter(),
					new IAntispamPreprocessFilter[]
				{
					commonOutboundFilter(),
					antispamSwitchBasedFilter(),
					antispamBasesStatusBasedFilter(),
					antispamLicenseBasedFilter(),
					antispamAddressBasedFilter(),
					antispamSenderAddressBasedFilter(),
					antispamPostmasterFilter(),
					antispamIpWhitelistBasedFilter()
				},
				new IHandler<IAntispamTransportMessage>[]
				{
					antispamSclAndOutboundFilter(),
					antispamEngineDisabledSwitchBasedFilter()
				},
				new IHandler<IAntispamTransportMessage>[]
				{
					antiphishingFeatureContainer.AntiphishingPreprocessFilter(),
					antiphishingSizeBasedFilter()
				},
				_antispamBusinessRuleComponentLogger(),
				CreateObjectLogger<MessageProcessorEvents>(),
				watchdogContainer.DeadlockWatcher(),
				resourceProvider(),
				_antispamEmptyLoopCyclesCount(),
				performanceCounterRepository());
				},
					(configurator, antispamProcessor) => configurator.AddPersistedProperty(() => antispamProcessor.MessageHeadersWriteSettings));

			// The transport processor wraps the core with an interceptor logger, the execution
			// context manager and a result logger that writes the act-on-message resource string
			// to the AntispamTransportAgent logger.
			messageHandlerComponentLogger = base.RegisterSingleton(() => watchdogContainer.CreateComponentLogger<MessageHandlerLoggerEvents>("AntispamTransportAgent"));
			AntispamMessageProcessor = base.RegisterSingleton<IAntispamTransportProcessor>(() => new AntispamTransportProcessor(
				antispamMessageProcessorCore(),
				CreateObjectLogger<InterceptorEvents>(),
				watchdogContainer.CommonContainer.ExecutionContextManager(),
				new MessageProcessingResultLogger(
					messageHandlerComponentLogger(),
					ResourcesStringsResourceProviderHelper.GetString_Interceptor_Transport_Antispam_ActOnMessage(resourceProvider()))));

			outprocCompilerLogger = RegisterReactiveComponentLogger<AntispamCompilerEvents>();
			// Data paths are resolved against the data path resolver and the service directory
			// against the installation path; each is resolved on first use.
			antispamBasesFolder = base.RegisterSingleton(() => dataPathResolver().Resolve(@"bases\as\bases\"));
			antispamBasesBackupFolder = base.RegisterSingleton(() => dataPathResolver().Resolve(@"bases\as\backup\"));
			updateModulesX32BackupFolder = base.RegisterSingleton(() => dataPathResolver().Resolve(@"temp\modules32_backup"));
			updateModulesX64BackupFolder = base.RegisterSingleton(() => dataPathResolver().Resolve(@"temp\modules64_backup"));
			antispamCorruptedBasesFolder = base.RegisterSingleton(() => dataPathResolver().Resolve(@"bases\as\corrupted\"));
			antispamServicePath = base.RegisterSingleton(() => installationPathResolver().Resolve(@"as\service_dir\"));
			localProfilesDirectory = base.RegisterSingleton(() => dataPathResolver().Resolve(@"bases\as\profile\"));
			tempPath = base.RegisterSingleton(() => dataPathResolver().Resolve(@"bases\as\temp\"));
			antiphishingBasesFolder = base.RegisterSingleton(() => dataPathResolver().Resolve(@"bases\ap\bases\"));
			antiphishingBasesBackupFolder = base.RegisterSingleton(() => dataPathResolver().Resolve(@"bases\ap\backup\"));
			antiphishingCorruptedBasesFolder = base.RegisterSingleton(() => dataPathResolver().Resolve(@"bases\ap\corrupted\"));

			// Registered with the persistence manager, which adds its updater task subset; the
			// UpdaterId matches the key in AntispamTaskFactory.
			AntispamScheduleProvider = watchdogContainer.RegisterSingletonWithPersistenceManager(
				() => AntispamScheduleProvider,
				() => new AntispamUpdaterScheduleProvider(currentTimeProvider()) { UpdaterId = "antispamUpdating" },
				(configurer, item) => configurer.AddPersistedProperty(() => item.AntispamUpdaterTaskSubset));

			// Forced by the eager initializer so the schedule provider and its persisted subset
			// are set up even if nothing else asks for it.
			eagerObjectsInitializer.Add(() => AntispamScheduleProvider());

			// Takes the shared statistics loader, attaches the reports logging aspect and returns
			// the same object; the aspect is attached when this singleton's factory runs.
			_antispamStatisticsLoader = base.RegisterSingleton<IStatisticsDataLoader>(() =>
				{
					var statisticsLoader = _watchdogContainer.WatchdogStatisticsContainer.StatisticsComponentContainer.StatisticsLoader();
					_watchdogContainer.WatchdogLoggingContainer.AddLoggingAspect(statisticsLoader,
						watchdogContainer.WatchdogLoggingContainer.ReportsLogger());
					return statisticsLoader;
				});

			// Both names stand for the business rule logger and are resolved only when called.
			Func<IComponentIdAwareComponentLogger> antispamDeferredStatisticsLogger =
				() => _antispamBusinessRuleComponentLogger();

			Func<IComponentIdAwareComponentLogger> contentReputationServiceLogger =
				() => _antispamBusinessRuleComponentLogger();

			// Registered as a logging singleton with the business rule logger; it receives the
			// current time provider and the scheduler's delayed job executer.
			_contentReputationQuarantineRegistry = watchdogContainer.RegisterLoggingSingleton<IContentReputationQuarantineRegistry>(
				() => new ContentReputationQuarantineRegistry(
					5000u,
					CreateObjectLogger<ContentReputationQuarantineRegistryEvents>(),
					currentTimeProvider(),
					watchdogContainer.SchedulerDelayedJobExecuter(),
					TimeSpan.FromHours(1),
					TimeSpan.FromMinutes(1)),
				antispamDeferredStatisticsLogger);

			// Deferred statistics records are tagged with the server FQDN, like the immediate
			// ones.
			antispamDeferredStatisticsComponentDataFactory = base.RegisterSingleton(() => new AntispamDeferredStatisticsComponentDataFactory(
				_watchdogContainer.ServerFqdn()));

			// Combines the statistics sink with both the immediate and deferred statistics
			// factories.
			_antispamStatisticsWriter = base.RegisterSingleton(() => new AntispamStatisticsWriter(
				antispamStatisticsComponentDataSink(),
				antispamStatisticsComponentDataFactory(),
				antispamDeferredStatisticsComponentDataFactory()));

			// Registered under the interface with the concrete type for the persistence manager,
			// which adds its content reputation and cloud settings subsets; the core processor and
			// the content reputation service share it.
			_contentReputationSwitcher = watchdogContainer.RegisterSingletonWithPersistenceManager<IContentReputationSwitcher, ContentReputationSwitcher>(
				() => _contentReputationSwitcher,
				() => new ContentReputationSwitcher(),
				(configurer, item) =>
					{
						configurer.AddPersistedProperty(() => item.ContentReputationSettings);
						configurer.AddPersistedProperty(() => item.KsnCloudSettingsSubset);
					});

			// Overridable, fifty minutes by default; copied into DeferPeriod when the service
			// implementation is created.
			_contentReputationDeferPeriod = base.RegisterOverridableSingleton(() => _contentReputationDeferPeriod, () => TimeSpan.FromMinutes(50));

			// Built from the quarantine registry, statistics writer and switcher, and registered
			// as a logging singleton.
			contentReputationServiceImplementation = watchdogContainer.RegisterLoggingSingleton<IContentReputationServiceImplementation>(
				() => new ContentReputationService(
					_contentReputationQuarantineRegistry(),
					_antispamStatisticsWriter(),
					_contentReputationSwitcher()) { DeferPeriod = _contentReputationDeferPeriod() },
				contentReputationServiceLogger);

			// Resolving the public service subscribes the implementation to the processor core's
			// MessageScanned event, which builds the whole core with its forced post-processor
			// resolution; resolving contentReputationServiceImplementation directly skips that
			// subscription.
			ContentReputationService = base.RegisterSingleton<IContentReputationService>(() =>
				{
					var contentReputationService = contentReputationServiceImplementation();
					antispamMessageProcessorCore().MessageScanned += contentReputationService.OnMessageScanned;
					return contentReputationService;
				});

			// The outbound detects logger wraps an AntispamScanner component logger in a typed
			// reactive-tests logger.
			outboundDetectsLogger = base.RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateTypedReactiveTestsComponentLogger(
				"AntispamScanner",
				watchdogContainer.CreateComponentLogger<AntispamOutboundMailEvents>("AntispamScanner")));
			// Reports outbound detections through the management events notifier; it subscribes to
			// the processor core, not to the core processor, and is resolved by the eager
			// initializer.
			outboundMailLogWriter = base.RegisterSingleton(() => Common.Containers.InlineInitializer.Initialize(
				new OutboundMailDetectsLogWriter(watchdogContainer.KscIntegrationContainer.EventsNotifier(),
					outboundDetectsLogger(), resourceProvider(), watchdogContainer.ServerHostName(), _isSilentOutboundAntispamDetectionEnabled()),
				subscribing =>
					{
						antispamMessageProcessorCore().MessageScanned += subscribing.OnMessageScanned;
					}));

			// Reads quarantine data and stored statistics using the deferred anti-spam statistics
			// schema and the server FQDN.
			ContentReputationStatisticsProvider = base.RegisterSingleton<IContentReputationStatisticsProvider>(() => new
				ContentReputationStatisticsProvider(
				_contentReputationQuarantineRegistry(),
				_antispamStatisticsLoader(),
				watchdogContainer.CommonContainer.CurrentTimeProvider(),
				watchdogContainer.ServerFqdn(),
				watchdogContainer.WatchdogStatisticsContainer.StatisticsComponentContainer.RenviliaStatisticsSchemaRegistry().AntispamDeferredStatisticsSchema));

			// Default timeout; reassigning the property later changes what the compiler reads.
			BasesCompilationTimeout = () => TimeSpan.FromMinutes(5);
			// Log level provider built from the config manager, handed to the out-of-process
			// compiler.
			antispamLogLevelProvider = base.RegisterSingleton(() => new AntispamLogLevelProvider(watchdogContainer.ConfigurationContainer.ConfigManager()));

			// Runs Enterprise.KasCompiler.exe with the profile, service and temp paths; failures
			// go through a statistics sender tagged InterceptAntispam and the process failure
			// event saver, with crash dumps from the watchdog's crash dump creator.
			_outprocCompiler = base.RegisterSingleton<IAntispamDataBaseCompiler>(
				() => new OutOfProcessAntispamCompiler(
					outprocCompilerLogger(),
					antispamEngineComponentLogger(),
					watchdogContainer.CrashDumpCreator(),
					new SpecificComponentFailureStatisticsSender(
						watchdogContainer.KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender(),
						FailedComponentId.InterceptAntispam),
					watchdogContainer.ProcessFailureEventSaver(),
					antispamLogLevelProvider(),
					() => BasesCompilationTimeout(),
					watchdogContainer.CommonContainer.InstallationPath(),
					localProfilesDirectory(),
					antispamServicePath(),
					tempPath(),
					"Enterprise.KasCompiler.exe"));

			// Resolves the same relative path as antispamBasesFolder, but as a separate singleton.
			basesWorkingPath = base.RegisterSingleton(() => dataPathResolver().Resolve(@"bases\as\bases\"));

			// Registered with the persistence manager, which adds its ContentReputationSettings;
			// lines go to the CSV logger with the given prefix text.
			_antispamScanningLogger = watchdogContainer.RegisterSingletonWithPersistenceManager(
				() => _antispamScanningLogger,
				() => new AntispamTransportScanningLogger(
					watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<ScanningLoggerEvents>("AntispamScanner"),
					"AntispamScanner",
					watchdogContainer.CommonContainer.CurrentTimeProvider(),
					watchdogContainer.WatchdogLoggingContainer.CsvFileLoggerContainer.CsvLogger(),
					"Anti-Spam processed the message:\t",
					watchdogContainer.AcceptedDomainsProvider()),
				(configurer, item) => configurer.AddPersistedProperty(() => item.ContentReputationSettings));

			// The holder is registered twice: as a plain singleton, and through the persistence
			// manager, whose factory returns that same plain singleton, so both getters yield one
			// object whose Value is persisted.
			_antispamUserScanExclusionsSubsetHolder =
				base.RegisterSingleton(
					() =>
					new PersistedValueHolder<IAntispamWhitelistSettings2>(
						watchdogContainer
							.ConfigurationContainer.SubsetTypeManager()
							.CreateObject<IAntispamWhitelistSettings2>()));

			_antispamUserScanExclusionsSubsetHolderPersisted =
				watchdogContainer.RegisterSingletonWithPersistenceManager(
					() => _antispamUserScanExclusionsSubsetHolderPersisted,
					() => _antispamUserScanExclusionsSubsetHolder(),
					(configurer, item) => configurer.AddPersistedProperty(() => item.Value));

			// Forcing the persisted registration ensures Value is registered for persistence,
			// since the group-expanded provider depends only on the plain holder.
			eagerObjectsInitializer.Add(() => _antispamUserScanExclusionsSubsetHolderPersisted());

			// Arguments for the group-expanded provider are built from the plain holder, which is
			// the same object as the persisted one.
			_antispamGroupExpandedUserScanExclusionsProviderArguments = base.RegisterSingleton(() =>
				watchdogContainer.ConfigurationContainer.CreateGroupExpandedUserScanExclusionsProviderArguments(
					_antispamUserScanExclusionsSubsetHolder()));

			GroupExpandedAntispamUserScanExclusionsSubsetProvider = base.RegisterSingleton<ISubsetStorage>(
				() => new GroupExpandedAntispamReceiversWhitelistSubsetProvider(_antispamGroupExpandedUserScanExclusionsProviderArguments()));

			// Same double registration as the user scan exclusions holder, for the mass-mail
			// receivers whitelist.
			_antispamMassMailReceiversWhiteListSubsetHolder = base.RegisterSingleton(() => new PersistedValueHolder<IAntispamWhitelistSettings2>(
				watchdogContainer.ConfigurationContainer.SubsetTypeManager().CreateObject<IAntispamWhitelistSettings2>()));

			_antispamMassMailReceiversWhiteListSubsetHolderPersisted =
				watchdogContainer.RegisterSingletonWithPersistenceManager(
					() => _antispamMassMailReceiversWhiteListSubsetHolderPersisted,
					() => _antispamMassMailReceiversWhiteListSubsetHolder(),
					(configurer, item) => configurer.AddPersistedProperty(() => item.Value));

			eagerObjectsInitializer.Add(() => _antispamMassMailReceiversWhiteListSubsetHolderPersisted());

			_antispamGroupExpandedMassMailReceiverWhitelistProviderArguments = base.RegisterSingleton(() =>
				watchdogContainer.ConfigurationContainer.CreateGroupExpandedUserScanExclusionsProviderArguments(
					_antispamMassMailReceiversWhiteListSubsetHolder()));

			GroupExpandedAntispamMassMailReceiversWhitelistSubsetProvider = base.RegisterSingleton<ISubsetStorage>(
				() => new GroupExpandedMassMailReceiversWhitelistSubsetProvider(_antispamGroupExpandedMassMailReceiverWhitelistProviderArguments()));

			// Uses _antispamUpdaterLogger, assigned further down, and the config manager.
			_antispamPersistedBasesStatusUpdater = base.RegisterSingleton(
				() => new PersistedBasesStatusUpdater<IAntispamUpdateStatusSubset>(
					_antispamUpdaterLogger(),
					watchdogContainer.CommonContainer.CurrentTimeProvider(),
					watchdogContainer.ConfigurationContainer.ConfigManager()));

			// A new array is built on each call, but only the antispamBasesStatus factory calls
			// it. Anti-spam bases are marked crucial and anti-phishing bases are not.
			Func<IEnumerable<BasesStatus>> bases = () =>
				new[]
					{
						new BasesStatus(
							_antispamBasesProperties(),
							watchdogContainer.SupportInformationLogger(),
							isCrucial: true),
						new BasesStatus(
							_antiphishingBasesProperties(),
							watchdogContainer.SupportInformationLogger(),
							isCrucial: false)
					};

			// The single aggregated status shared by the outproc controller decorators, the
			// monitoring daemon, the status updater and the update controller parameters.
			antispamBasesStatus = base.RegisterSingleton(() => new BasesStatusWithUpdaterAggregator(bases()));

			// Registered with the persistence manager, which adds UpdateStatus; the bases status
			// updater resolves it before building itself.
			_antispamConsistencyLogger = watchdogContainer.RegisterSingletonWithPersistenceManager(
				() => _antispamConsistencyLogger,
				() => new BasesConsistencyLogger<IAntispamUpdateStatusSubset>(antispamEngineComponentLogger()),
				(configurer, item) => configurer.AddPersistedProperty(() => item.UpdateStatus));

			// Updater log lines carry the prefix (Antispam).
			_antispamUpdaterLogger = base.RegisterSingleton(
				() => new PrefixingComponentLogger(watchdogContainer.CreateComponentLogger("Updater"), "(Antispam)"));

			// The handler gets the working bases path, the compiler wrapper and the compilation
			// artifacts smoke tester.
			antispamUpdaterEventsHandler = base.RegisterSingleton(() => new AntispamUpdaterEventsHandler(
				new AntispamUpdaterEventsHandlerParameters(basesWorkingPath(), _antispamUpdaterCompiler(),
					_antispamCompilationArtifactsCheckingBasesSmokeTester())));

			// Parameters for the AntispamUpdater run, ending with the download update controller
			// assigned further down.
			antispamTransactionalUpdaterParameters = base.RegisterSingleton(() => new TransactionalUpdaterParameters(
				"AntispamUpdater",
				watchdogContainer.ConfigurationContainer.ConfigManager(),
				watchdogContainer.BaseLicensingContainer.LicensingStatusProvider(),
				_antispamPersistedBasesStatusUpdater(),
				watchdogContainer.LicensingStatusRefresher(),
				resourceProvider(),
				_antispamUpdaterLogger(),
				_antispamUpdateController()));
			antispamReloadManagerLogger = RegisterReactiveComponentLogger<UpdaterOutprocControllersReloadManagerEvents>();

			// The same antispamBasesStatus instance is passed for two parameters. The anti-spam
			// controller array also holds the KSN sender and licensing service controllers, the
			// anti-phishing array only the KSN sender controller, and the module installers are
			// aggregated x86 first, then x64.
			_antispamTransactionalUpdateControllerParameters =
				base.RegisterSingleton(() =>
					new TransactionalAntispamAndAntiphishingUpdateControllerParameters(
						_antispamPersistedBasesStatusUpdater(),
						resourceProvider(),
						AntispamUpdaterTransactionManager(),
						_antispamBasesSmokeTester(),
						watchdogContainer.UpdaterFacadeContainer.AntispamUpdaterService(),
						watchdogContainer.UpdaterFacadeContainer.AntiphishingUpdaterService(),
						_antispamUpdaterLogger(),
						antispamReloadManagerLogger(),
						BasesGuard(),
						antispamBasesStatus(),
						antispamBasesStatus(),
						antispamUpdaterEventsHandler(),
						new UpdatedModulesApplier(new UpdatedModulesInstallerAggregator(new IUpdatedModulesInstaller[]
						{
							x86ModulesInstaller(),
							x64ModulesInstaller()
						})),
						new[] { AntispamOutprocController(), watchdogContainer.KsnSenderFacadeContainer.ProcessServiceInstanceController(), watchdogContainer.LicensingFacadeContainer.CommonLicensingFacadeContainer.ServiceInstanceController() },
						new[] { AntiphishingOutprocController(), watchdogContainer.KsnSenderFacadeContainer.ProcessServiceInstanceController() },
						watchdogContainer.CommonNativePdkUsingOutprocsControllers()));

			_antispamUpdaterTransactionManagerLogger = RegisterReactiveComponentLogger<UpdaterTransactionManagerEvents>();

			_antispamBasesSmokeTesterLogger = RegisterReactiveComponentLogger<AggregatedBasesSmokeTesterEvents>();

			// Aggregates four testers: licensing, compilation artifacts, scanner bases and
			// anti-phishing engine status, passed in that order.
			_antispamBasesSmokeTester = base.RegisterSingleton(() => new AggregatedBasesSmokeTester(
				new IBasesSmokeTester[]
					{
						new LicensingSmokeTester(
							AntispamBasesStatusUpdater(),
							watchdogContainer.LicensingStatusRefresher(),
							watchdogContainer.BaseLicensingContainer.LicensingStatusProvider()),
						_antispamCompilationArtifactsCheckingBasesSmokeTester(),
						_antispamScannerBasesSmokeTester(),
						new AntiphishingScannerBasesSmokeTester(antiphishingFeatureContainer.AntiphishingEngineStatusProvider())
					},
					_antispamBasesSmokeTesterLogger()));

			// Both bases property objects share BasesGuard; the anti-spam one uses the working
			// bases path and the anti-phishing one its bases folder.
			_antispamBasesProperties = base.RegisterSingleton(() => new TerminalBaseProperties(
				BasesGuard(),
				watchdogContainer.UpdaterFacadeContainer.AntispamBasesOperations(),
				basesWorkingPath()));
			_antiphishingBasesProperties = base.RegisterSingleton(() => new TerminalBaseProperties(
				BasesGuard(),
				watchdogContainer.UpdaterFacadeContainer.AntiphishingBasesOperations(),
				antiphishingBasesFolder()));

			// Loads the update status subset from configuration on every call; the issue date
			// provider receives this delegate, so it sees the current status.
			Func<IUpdateStatus> updateStatus = () => ConfigurationLoaderExtensions.Load<IAntispamUpdateStatusSubset>(watchdogContainer.ConfigurationContainer.ConfigManager());

			antispamBasesIssueDateProvider = base.RegisterSingleton(() => new BasesIssueDateProvider(updateStatus, resourceProvider(), watchdogContainer.SupportInformationLogger(), _basesIssueDateFormatter()));
			transactionalUpdater = base.RegisterSingleton(() => new TransactionalUpdater(antispamTransactionalUpdaterParameters()));

			// The logging wrapper reloads the update status through its own lambda and reports to
			// the management events notifier, including a bases-update-restored event setting.
			_antispamUpdaterTask = base.RegisterSingleton(
				() => new UpdateTaskLoggingWrapper(new UpdateTaskLoggingWrapperParameters<IRenviliaProductSpecificKscEventsNotifier>(
					antispamBasesIssueDateProvider(),
					() => ConfigurationLoaderExtensions.Load<IAntispamUpdateStatusSubset>(watchdogContainer.ConfigurationContainer.ConfigManager()),
					resourceProvider(),
					watchdogContainer.CreateComponentLogger<UpdaterEventType>("Updater"),
					watchdogContainer.KscIntegrationContainer.EventsNotifier(),
					transactionalUpdater(),
					watchdogContainer.WatchdogLoggingContainer.LoggingFacility(),
					ResourcesStringsResourceProviderHelper.GetString_Backup_Source_Antispam(resourceProvider())),
					watchdogContainer.KscIntegrationContainer.EventsNotifier().KscEventSettingsFactory
					.CreateAsBasesUpdateRestoredEventSettings()));

			// Plain delegate, not a singleton: every call builds a new LicensingBlacklistedTask
			// around the same _antispamUpdaterTask singleton.
			_createAntispamUpdater = () => new LicensingBlacklistedTask(
				watchdogContainer.LicensingNotificationContainer.LicensingBlacklistedNotifier(),
				watchdogContainer.BaseLicensingContainer.LicensingStatusProvider(),
				_antispamUpdaterTask(),
				resourceProvider());
			// LazyTaskDescription defers calling _createAntispamUpdater until the task is needed,
			// and the task runs on the watchdog's updater executer.
			AntispamTaskFactory = base.RegisterSingleton(() => new StaticTaskFactory(
				new Dictionary<string, TaskDescription>
				{
					{
						"antispamUpdating",
						new LazyTaskDescription(() => _createAntispamUpdater(), watchdogContainer.UpdaterExecuter)
					}
				}));

			// Checks compilation artifacts in antispamBasesFolder; one instance serves both the
			// events handler and the aggregated smoke tester.
			_antispamCompilationArtifactsCheckingBasesSmokeTester = base.RegisterSingleton(
				() => new AntispamCompilationArtifactsCheckingBasesSmokeTester(antispamBasesFolder()));

			// The scanner comes from the facade container; the core processor and the scanner
			// smoke tester share it.
			_antispamScanner = base.RegisterSingleton(() => antispamScannerFacadeContainer.AntispamScanner());

			// Scans with the shared scanner under a five-minute timeout; AntispamScannerChecker
			// and AntispamScannerSmokeTester reuse this same tester.
			_antispamScannerBasesSmokeTester = base.RegisterSingleton(() => new AntispamScannerBasesSmokeTester(
				_antispamScanner(),
				AntispamConfigurationProvider(),
				TimeSpan.FromMinutes(5),
				watchdogContainer.ObjectStoreContainer.ObjectStore()));

			// Wraps the out-of-process compiler with the file name db.fs.
			_antispamUpdaterCompiler =
				base.RegisterSingleton(
					() =>
					new AntispamCompiler(
						_outprocCompiler(),
						"db.fs"));

			_basesIssueDateFormatter = base.RegisterSingleton(() => new BasesIssueDateFormatter(currentTimeProvider(), watchdogContainer.CommonContainer.RegionalSettingsCulture()));

			// Monitors the aggregated status under the name antispamBasesStatus at the configured
			// check period; the eager initializer creates it.
			basesStatusMonitoringDaemon = base.RegisterSingleton(() =>
				new BasesStatusMonitoringDaemon(nameof(antispamBasesStatus), antispamBasesStatus())
				{
					BasesStatusCheckPeriod = BasesStatusMonitoringSettings.BasesStatusCheckPeriod
				});

			// Calls _antispamConsistencyLogger first and discards the result, so the consistency
			// logger and its persisted UpdateStatus registration exist before the status updater
			// is returned.
			AntispamBasesStatusUpdater = base.RegisterSingleton<IUpdateStatusSubsetRefresher>(
				() =>
					{
						_antispamConsistencyLogger();
						return new BasesStatusUpdater<IAntispamUpdateStatusSubset>(
							watchdogContainer.ConfigurationContainer.ConfigManager(),
							watchdogContainer.KernelLogger(),
							antispamBasesStatus(),
							BasesGuard(),
							watchdogContainer.ConfigurationContainer.SubsetTypeManager());
					});

			// The x64 installer works on the anti-spam bases folder with the 64-bit backup folder;
			// the x86 installer below uses the anti-phishing bases folder with the 32-bit backup
			// folder.
			x64ModulesInstaller = base.RegisterSingleton(() => new UpdatedModulesInstaller(
				watchdogContainer.WatchdogLoggingContainer.SupportInformationLogger(),
				watchdogContainer.CommonContainer.InstallationPath(),
				antispamBasesFolder(),
				updateModulesX64BackupFolder(),
				UpdatingModulesProvider.CreateProviderWithCryptoSsl64Module(
					watchdogContainer.CommonContainer.XmlSerializerProvider(),
					antispamBasesFolder()),
				watchdogContainer.UpdateModulesFileOperator()));

			x86ModulesInstaller = base.RegisterSingleton(() => new UpdatedModulesInstaller(
				watchdogContainer.WatchdogLoggingContainer.SupportInformationLogger(),
				watchdogContainer.CommonContainer.InstallationPath(),
				antiphishingBasesFolder(),
				updateModulesX32BackupFolder(),
				UpdatingModulesProvider.CreateProviderWithCryptoSslModule(
					watchdogContainer.CommonContainer.XmlSerializerProvider(),
					antiphishingBasesFolder()),
				watchdogContainer.UpdateModulesFileOperator()));

			// Both backupers are AntispamBasesBackuper instances that differ only in folders, the
			// file operator root and the modules installer: x64 for anti-spam, x86 for
			// anti-phishing.
			antispamBasesBackuper =
				base.RegisterSingleton<IBasesBackuper>(
					() =>
						new AntispamBasesBackuper(
							new BasesBackuperArguments(
								new FileOperator(
									dataPathResolver(),
									watchdogContainer.WatchdogLoggingContainer.SupportInformationLogger(),
									@"bases\as\bases\"),
								antispamBasesFolder(),
								antispamBasesBackupFolder(),
								antispamCorruptedBasesFolder(),
								watchdogContainer.ServiceStopper(),
								CreateReactiveTestsComponentLogger<BasesBackuperEvents>(),
								x64ModulesInstaller())));

			antiphishingBasesBackuper =
				base.RegisterSingleton<IBasesBackuper>(
					() =>
						new AntispamBasesBackuper(
							new BasesBackuperArguments(
								new FileOperator(
									dataPathResolver(),
									watchdogContainer.WatchdogLoggingContainer.SupportInformationLogger(),
									@"bases\ap\bases\"),
								antiphishingBasesFolder(),
								antiphishingBasesBackupFolder(),
								antiphishingCorruptedBasesFolder(),
								watchdogContainer.ServiceStopper(),
								CreateReactiveTestsComponentLogger<BasesBackuperEvents>(),
								x86ModulesInstaller())));

			// Aggregates the anti-spam backuper first, then the anti-phishing one; both
			// transaction managers reach it through the disabler wrapper.
			basesBackuper = base.RegisterSingleton(() => new AggregatedBasesBackuper(new[]
			{
				antispamBasesBackuper(),
				antiphishingBasesBackuper()
			}));

			AntispamBasesBackuperDisablerWrapper = base.RegisterSingleton(() => new BasesBackuperDisablerWrapper(basesBackuper()));

			// Update controller built from the shared transactional parameters.
			_antispamUpdateController = base.RegisterSingleton(() => new TransactionalAntispamAndAntiphishingDownloadUpdateController(_antispamTransactionalUpdateControllerParameters()));

			AntispamUpdaterTransactionManager = base.RegisterSingleton<IUpdaterTransactionManager>(() =>
				new AntispamUpdaterTransactionManager(
					AntispamBasesBackuperDisablerWrapper(),
					new AggregatedProcessReloaderOnRollback(new[] { AntispamOutprocController(), AntiphishingOutprocController() }),
					watchdogContainer.ConfigurationContainer.ConfigManager(),
					_antispamUpdaterTransactionManagerLogger()));

			AntispamUpdaterTransactionOnServiceStartRollbacker = base.RegisterSingleton<IUpdaterTransactionManager>(() =>
				new AntispamUpdaterTransactionManager(
					AntispamBasesBackuperDisablerWrapper(),
					new AggregatedProcessReloaderOnRollback(new IProcessServiceInstanceController[0]),
					watchdogContainer.ConfigurationContainer.ConfigManager(),
					_antispamUpdaterTransactionManagerLogger()));

			// The smoke tester is passed as a lambda, so the checker creates it only when it uses
			// it; the fallback manager comes from the facade's out-of-process service container.
			AntispamScannerChecker = base.RegisterSingleton<IModuleChecker>(
				() => new AntispamScannerChecker(
					() => _antispamScannerBasesSmokeTester(),
					resourceProvider(),
					antispamEngineComponentLogger(),
					antispamScannerFacadeContainer.AntispamCommonOutprocServiceFacadeContainer.FallbackManager()));

			// Anti-phishing checking is delegated to the child container.
			AntiphishingScannerChecker = base.RegisterSingleton<IModuleChecker>(
				() => antiphishingFeatureContainer.AntiphishingScannerChecker());

			AntispamOutprocController = base.RegisterSingleton(() => new BasesStatusDependentProcessServiceInstanceControllerDecorator(
				antispamScannerFacadeContainer.AntispamCommonOutprocServiceFacadeContainer.ServiceInstanceController(),
				antispamBasesStatus()));

			AntiphishingOutprocController = base.RegisterSingleton(() => new BasesStatusDependentProcessServiceInstanceControllerDecorator(
				antiphishingFeatureContainer.ServiceInstanceController(),
				antispamBasesStatus()));

			// Registered with the persistence manager, which adds LoggerSettings; it works through
			// the facade's engine reloader.
			_antispamEngineLoggingSwitcher =
				watchdogContainer.RegisterSingletonWithPersistenceManager(
					() => _antispamEngineLoggingSwitcher,
					() => new AntispamEngineLoggingSwitcher(antispamScannerFacadeContainer.EngineReloader(), "AntispamEngine",
						watchdogContainer.KernelLogger()),
					(configurer, item) => configurer.AddPersistedProperty(() => item.LoggerSettings));

			// Each call here runs only for its side effect. Resolving outboundMailLogWriter
			// subscribes it to the processor core, which in turn builds the whole message
			// pipeline.
			eagerObjectsInitializer.Add(() =>
				{
					_antispamEngineLoggingSwitcher();
					basesStatusMonitoringDaemon();
					outboundMailLogWriter();
				});

			// Both forward to existing singletons; the smoke tester is the same one the module
			// checker uses.
			AntispamScannerSmokeTester = () => _antispamScannerBasesSmokeTester();
			MimeParser = () => antispamScannerFacadeContainer.MimeParser();

			// Loaded by type name with the constructor arguments plus this container; it is the
			// last step, so every property and field is already assigned when it runs.
			Common.Containers.OptionalContainerLoader.Load("Renvilia.Containers.ReactiveTests.Optional.AntispamFeatureReactiveTestsOptionalContainer", new object[]
			{
				container,
				eagerObjectsInitializer,
				watchdogContainer,
				this
			});
		}

		/// <summary>
		/// Registers one singleton reactive-tests logger for component Antispam per call, so each
		/// field that calls this gets its own instance.
		/// </summary>
		private Func<IComponentIdAwareComponentLogger<T>> RegisterReactiveComponentLogger<T>() where T : struct
		{
			return base.RegisterSingleton<IComponentIdAwareComponentLogger<T>>(() => _watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<T>("Antispam"));
		}

		/// <summary>
		/// The logger is passed as a wrapping lambda, so the field is read when the logging
		/// singleton needs it rather than when RegisterFilter is called.
		/// </summary>
		Func<IAntispamPreprocessFilter> RegisterFilter(Func<IAntispamPreprocessFilter> createFilter)
		{
			return _watchdogContainer.RegisterLoggingSingleton(createFilter, () => _antispamBusinessRuleComponentLogger());
		}

		/// <summary>Для тестов реактива</summary>
		IReactiveEventPublisher<T> CreateObjectLogger<T>() where T : struct
			=> _watchdogContainer.ReactiveTestsDefaultContainer.CreateObjectLogger<T>("Antispam");

		/// <summary>Для тестов реактива</summary>
		IComponentLogger<T> CreateReactiveTestsComponentLogger<T>() where T : struct
			=> _watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<T>("Antispam");

		/// <summary>
		/// Calls the getter and discards the result; used only to make a singleton factory run for
		/// its side effects.
		/// </summary>
		private static void ResolveObjectRightNow<T>(Func<T> objectGetter)
		{
			objectGetter();
		}

		/// <summary>
		/// Same object as the constructor's watchdogContainer parameter; the helper methods read
		/// it.
		/// </summary>
		private readonly WatchdogContainer _watchdogContainer;
		private readonly Func<IStatisticsDataLoader> _antispamStatisticsLoader;
		private readonly Func<PersistedBasesStatusUpdater<IAntispamUpdateStatusSubset>> _antispamPersistedBasesStatusUpdater;
		private readonly Func<TerminalBaseProperties> _antispamBasesProperties;
		private readonly Func<TerminalBaseProperties> _antiphishingBasesProperties;
		private readonly Func<IAntispamDataBaseCompiler> _outprocCompiler;
		private readonly Func<AntispamTransportScanningLogger> _antispamScanningLogger;
		private readonly Func<IAntispamScanner> _antispamScanner;
		private readonly Func<IContentReputationQuarantineRegistry> _contentReputationQuarantineRegistry;
		private readonly Func<AntispamStatisticsWriter> _antispamStatisticsWriter;
		private readonly Func<IContentReputationSwitcher> _contentReputationSwitcher;
		private readonly Func<PersistedValueHolder<IAntispamWhitelistSettings2>> _antispamUserScanExclusionsSubsetHolder;
		private readonly Func<PersistedValueHolder<IAntispamWhitelistSettings2>> _antispamUserScanExclusionsSubsetHolderPersisted;
		private readonly Func<GroupExpandedUserScanExclusionsProviderArguments<IAntispamWhitelistSettings2>> _antispamGroupExpandedUserScanExclusionsProviderArguments;
		private readonly Func<BasesConsistencyLogger<IAntispamUpdateStatusSubset>> _antispamConsistencyLogger;
		private readonly Func<PrefixingComponentLogger> _antispamUpdaterLogger;
		private readonly Func<TransactionalAntispamAndAntiphishingDownloadUpdateController> _antispamUpdateController;
		private readonly Func<TransactionalAntispamAndAntiphishingUpdateControllerParameters> _antispamTransactionalUpdateControllerParameters;
		private readonly Func<AggregatedBasesSmokeTester> _antispamBasesSmokeTester;
		private readonly Func<IComponentIdAwareComponentLogger<UpdaterTransactionManagerEvents>> _antispamUpdaterTransactionManagerLogger;
		private readonly Func<IComponentIdAwareComponentLogger<AggregatedBasesSmokeTesterEvents>> _antispamBasesSmokeTesterLogger;
		private readonly Func<AntispamCompilationArtifactsCheckingBasesSmokeTester> _antispamCompilationArtifactsCheckingBasesSmokeTester;
		private readonly Func<AntispamScannerBasesSmokeTester> _antispamScannerBasesSmokeTester;
		private readonly Func<IProgressReporter> _antispamUpdaterTask;
		private readonly Func<AntispamCompiler> _antispamUpdaterCompiler;
		private readonly Func<LicensingBlacklistedTask> _createAntispamUpdater;
		private readonly Func<IComponentIdAwareComponentLogger> _antispamBusinessRuleComponentLogger;
		private readonly Func<PersistedValueHolder<IAntispamWhitelistSettings2>> _antispamMassMailReceiversWhiteListSubsetHolder;
		private readonly Func<GroupExpandedUserScanExclusionsProviderArguments<IAntispamWhitelistSettings2>> _antispamGroupExpandedMassMailReceiverWhitelistProviderArguments;
		private readonly Func<object> _antispamMassMailReceiversWhiteListSubsetHolderPersisted;
		private readonly Func<AntispamEngineLoggingSwitcher> _antispamEngineLoggingSwitcher;
		private readonly Func<BasesIssueDateFormatter> _basesIssueDateFormatter;

		/// <summary>
		/// Child container whose processor, filters, post-processors and controllers are wired into
		/// this container's pipeline and updater.
		/// </summary>
		private Antiphishing.AntiphishingFeatureContainer antiphishingFeatureContainer;
		private Func<GeneralFilterLogger<IAntispamTransportMessage>> filterLogger;
		private Func<string> interceptorStatusHeaderName;
		private Func<IComponentLogger<LicensingEventType>> licensingComponentLogger;
		private Func<AntispamStatisticsComponentDataFactory> antispamStatisticsComponentDataFactory;
		private Func<LoggingComponentDataSink> antispamStatisticsComponentDataSink;
		private Func<PerformanceCounterFactory> antispamPerformanceCounterFactory;
		private Func<SubnetMaskParser> subnetMaskParser;
		private Func<IpAddressListMatcher> blacklistIpAddressListMatcher;
		private Func<BlacklistEmailAddressListMatcher> blacklistEmailAddressListMatcher;
		private Func<MassMailSenderWhitelistAddressListMatcher> massMailWhiteListSenderAddressMatcher;
		private Func<MassMailRecipientsWhitelistEmailAddressListMatcher> massMailRecipientsWhitelistEmailAddressListMatcher;
		private Func<EmailAddressChecker> massMailSenderWhitelistAddressChecker,
			massMailRecipientsWhitelistAddressChecker;
		private Func<BlacklistedAddressChecker> blacklistedAddressChecker;
		private Func<IAntispamAfterScanProcessor> massMailAntispamAfterscanProcessor;
		private Func<PerformanceCounterRepositoryWithVerdicts<KasStatus>> performanceCounterRepository;
		private Func<IComponentIdAwareComponentLogger<FilterActionApplyingEvents>> antispamActionApplyingLogger;
		private Func<AntispamProcessor> antispamCoreProcessor;
		private Func<IComponentIdAwareComponentLogger<AntispamMessagePostProcessorsEvents>> antispamMessagePostProcessorReactiveLogger;
		private Func<IComponentIdAwareComponentLogger<MessageFilterEvents>> antispamMessageFilterLogger;
		private Func<WhitelistSenderEmailAddressListMatcher> whitelistSenderEmailAddressListMatcher;
		private Func<IpAddressListMatcher> whitelistIpAddressListMatcher;
		private Func<FilterActionChooser<AntispamScanResult>> antispamFilterActionChooser;
		private Func<AntispamMessageSclModifier<AntispamScanResult>> antispamMessageSclModifier;
		private Func<MessageHeadersWriter> antispamMessageHeadersWriter;
		private Func<MessageBackuper> antispamMessageBackuper;
		private Func<MessageSubjectModifier<AntispamScanResult>> antispamMessageSubjectModifier;
		private Func<IAntispamPreprocessFilter> antispamSenderAddressBasedFilter;
		private Func<AntispamMessageProcessedEventLogNotifier> antispamMessageProcessedNotifier;
		private Func<TransportFallbackProcessor<IAntispamTransportMessage>> antispamFallbackProcessor;
		private Func<HeaderWithSignatureBasedFilter<IAntispamTransportMessage>> signatureBasedFilter;
		private Func<IAntispamPreprocessFilter> commonOutboundFilter;
		private Func<IAntispamPreprocessFilter> antispamSwitchBasedFilter;
		private Func<IAntispamPreprocessFilter> antispamBasesStatusBasedFilter;
		private Func<IAntispamPreprocessFilter> antispamLicenseBasedFilter;
		private Func<IAntispamPreprocessFilter> antispamAddressBasedFilter;
		private Func<IAntispamPreprocessFilter> antispamPostmasterFilter;
		private Func<IAntispamPreprocessFilter> antispamIpWhitelistBasedFilter;
		private Func<IAntispamPreprocessFilter> antispamSclAndOutboundFilter;
		private Func<IAntispamPreprocessFilter> antispamEngineDisabledSwitchBasedFilter;
		private Func<IAntispamPreprocessFilter> antiphishingSizeBasedFilter;
		private Func<AntispamMessageProcessorCore> antispamMessageProcessorCore;
		private Func<IComponentLogger<MessageHandlerLoggerEvents>> messageHandlerComponentLogger;
		private Func<AntispamDeferredStatisticsComponentDataFactory> antispamDeferredStatisticsComponentDataFactory;
		private Func<IContentReputationServiceImplementation> contentReputationServiceImplementation;
		private Func<IComponentIdAwareComponentLogger<AntispamOutboundMailEvents>> outboundDetectsLogger;
		private Func<IComponentIdAwareComponentLogger<AntispamCompilerEvents>> outprocCompilerLogger;
		private Func<IComponentLogger<LogLevel>> antispamEngineComponentLogger;
		private Func<AntispamLogLevelProvider> antispamLogLevelProvider;
		private Func<string> localProfilesDirectory, antispamServicePath, tempPath;
		private Func<BasesStatusWithUpdaterAggregator> antispamBasesStatus;
		private Func<string> antispamBasesFolder, updateModulesX64BackupFolder, antiphishingBasesFolder, updateModulesX32BackupFolder, antispamBasesBackupFolder, antispamCorruptedBasesFolder;
		private Func<UpdatedModulesInstaller> x64ModulesInstaller;
		private Func<string> antiphishingBasesBackupFolder, antiphishingCorruptedBasesFolder;
		private Func<UpdatedModulesInstaller> x86ModulesInstaller;
		private Func<IBasesBackuper> antispamBasesBackuper;
		private Func<IBasesBackuper> antiphishingBasesBackuper;
		private Func<AggregatedBasesBackuper> basesBackuper;
		private Func<string> basesWorkingPath;
		private Func<IComponentIdAwareComponentLogger<UpdaterOutprocControllersReloadManagerEvents>> antispamReloadManagerLogger;
		private Func<AntispamUpdaterEventsHandler> antispamUpdaterEventsHandler;
		private Func<TransactionalUpdaterParameters> antispamTransactionalUpdaterParameters;
		private Func<BasesIssueDateProvider> antispamBasesIssueDateProvider;
		private Func<TransactionalUpdater> transactionalUpdater;
		/// <summary>
		/// Child container that supplies the scanner, MIME parser, engine reloader and
		/// out-of-process service controllers.
		/// </summary>
		private AntispamScannerFacadeContainer antispamScannerFacadeContainer;
		private Func<BasesStatusMonitoringDaemon> basesStatusMonitoringDaemon;
		private Func<OutboundMailDetectsLogWriter> outboundMailLogWriter;

		#region Overridables

		/// <summary>
		/// Zero by default; read once when the processor core is created.
		/// </summary>
		private readonly Func<long> _antispamEmptyLoopCyclesCount;

		/// <summary>
		/// Fifty minutes by default; copied into the content reputation service's DeferPeriod.
		/// </summary>
		private readonly Func<TimeSpan> _contentReputationDeferPeriod;
		/// <summary>
		/// False by default; read when the configuration provider and outbound log writer are
		/// created.
		/// </summary>
		private readonly Func<bool> _isSilentOutboundAntispamDetectionEnabled;

		#endregion

		/// <summary>
		/// Created in the constructor; the eager initializer resolves its bases status notifier.
		/// </summary>
		private readonly BasesOutdatedNotificationContainer _basesOutdatedNotificationContainer;
	}
}
