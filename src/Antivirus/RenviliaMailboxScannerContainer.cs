/*
 * Wires up the out-of-process Exchange mailbox scanning service. The constructor registers lazy
 * singletons that chain an impersonation service, a raw EWS provider wrapped by a retrying
 * executer, mailbox and public-folder enumerators and a layered message scanner into one
 * scanning-task manager. Message parts go to a message processor taken from a second, separately
 * created container. The task manager is the only published service, and HTTP connection settings
 * are applied during eager initialization. A static factory builds the shared out-of-process
 * container that the constructor receives.
 */
using System;
using System.Linq.Expressions;
using System.Net;

using Enterprise.Common;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Enterprise.Common.Localizing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Services.Wcf;
using Enterprise.Configuration;
using Enterprise.Common.Ksn;

using BusinessRules.Antivirus.EwsBackgroundScanning;
using BusinessRules.Antivirus.EwsBackgroundScanning.EwsApi;
using BusinessRules.Antivirus.EwsBackgroundScanning.EwsApi.EwsFaultRecovering;
using BusinessRules.Antivirus.EwsBackgroundScanning.Impersonation;
using BusinessRules.Antivirus.OnScanActions;
using Common.Logging;
using Common.Helpers;
using Enterprise.Common.ServiceInfrastructure;
using Enterprise.Containers;
using Enterprise.Notifications.Transformation;
using Enterprise.Eka.Interfaces.ZufLight;
using Enterprise.Logging;

namespace Renvilia.Containers.Antivirus
{
	/// <summary>
	/// Контейнер для программного компонента "Сканер хранилища сообщений Microsoft Exchange Server".
	/// </summary>
	public sealed class RenviliaMailboxScannerContainer : OutprocServiceLiteContainerBase<RenviliaOutprocServiceContainer>
	{
		/// <summary>
		/// Accessors returned by the overridable registrations below. Each is read inside other
		/// factories, so each must be assigned before those factories run.
		/// </summary>
		private readonly Func<IVerboseLogComponentInfoProvider> _verboseLogComponentInfoProvider;
		private readonly Func<int> _ewsScanningThreadsCount;
		private readonly Func<bool> _isStubInstallation;
		private readonly Func<bool> _useEwsBackgroundScanDelay;
		private readonly Func<TimeSpan> _ewsTimeout;
		private readonly Func<TimeSpan> _ewsOperationRetryDelay;
		private readonly Func<int> _ewsOperationRetriesCount;

		/// <param name="container">
		/// Объект, регистрирующий сервисы.
		/// </param>
		/// <param name="eagerObjectsInitializer">
		/// Объект, инкапсулирующий порядок инициализации типов с агрессивной инициализацией.
		/// </param>
		/// <param name="commonOutprocContainer">
		/// Контейнер для внепроцессов сервисов.
		/// </param>
		public RenviliaMailboxScannerContainer(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, RenviliaOutprocServiceContainer commonOutprocContainer)
			: base(container, eagerObjectsInitializer, commonOutprocContainer)
		{
			// A separate container for the mailbox scanner service supplies the message processor
			// used by the part scanner.
			var vsapiLiteContainer = new StrictXmlOverridableLiteContainerFactory(new EmptyComponentLogger()).CreateContainer("MailboxScannerService");
			var vsapiBox = new MailboxInterceptorContainer(vsapiLiteContainer, EagerObjectsInitializer);
			// Closes provider registration on the nested container after
			// MailboxInterceptorContainer has added its providers.
			vsapiLiteContainer.OnProvidersRegistrationIsComplete();

			// Defaults to false, which selects the real impersonation service below. An override
			// to true switches to the stub built from the configuration manager.
			_isStubInstallation = Container.RegisterOverridableSingleton(() => _isStubInstallation, () => false);

			_ewsScanningThreadsCount = Container.RegisterOverridableSingleton(() => _ewsScanningThreadsCount,
				// для случая, когда защищаемый сервер является прокси сервером - 8 - это 2 запроса на 4 ядра, на 1 ядро и у
				// клиентов экс 2010 и выше тоже есть пулинг и какая-то длительность сессия, поэтому запас в 2 раза и 4х ядрах конечной машины
				() => 8);

			// The stub-or-real choice is made when this singleton is first built, by reading
			// _isStubInstallation at that moment.
			var ewsImpersonationService =
				RegisterSingleton<IEwsImpersonationService>(
					() =>
					(_isStubInstallation() ?
																  (IEwsImpersonationService)new EwsImpersonationServiceStub(CommonOutprocContainer.ConfigurationManager())
																  : new EwsImpersonationService()));

			// Default EWS request timeout of three minutes, passed to ExchangeServiceProvider.
			_ewsTimeout = RegisterOverridableSingleton(() => _ewsTimeout, () => TimeSpan.FromMinutes(3));

			_verboseLogComponentInfoProvider = RegisterSingletonWithPersistenceManager(
				() => _verboseLogComponentInfoProvider,
				() => new RenviliaVerboseLogComponentInfoProvider(),
				(configurator, provider) => configurator.AddPersistedProperty(() => provider.LoggerSettingsSubset));

			// Unwrapped provider. The enumerators and scanners reach it only through the
			// recoverable wrapper held in exchangeServiceProvider.
			var rawExchangeServiceProvider =
				RegisterSingleton(
					() => new ExchangeServiceProvider(CommonOutprocContainer.ConfigurationManager(),
														  ewsImpersonationService(),
														  CommonOutprocContainer.ComponentLogger(),
														  _ewsTimeout(),
														  _verboseLogComponentInfoProvider()));

			// One-minute default wait between retries of a failed EWS operation.
			_ewsOperationRetryDelay = RegisterOverridableSingleton(() => _ewsOperationRetryDelay, () => TimeSpan.FromMinutes(1));

			// This factory reads _ewsOperationRetriesCount, which is assigned only further down,
			// so it must not run before that assignment.
			var recoverableEwsExecuter =
				RegisterSingleton(
					() => new RecoverableEwsExecuter(_ewsOperationRetryDelay(), commonOutprocContainer.SupportInformationLogger(), _ewsOperationRetriesCount()));

			var exchangeServiceProvider =
				RegisterSingleton(() => new RecoverableEwsExchangeServiceProvider(rawExchangeServiceProvider(), recoverableEwsExecuter()));

			// Default of ten retries for a failed EWS operation.
			_ewsOperationRetriesCount = RegisterOverridableSingleton(() => _ewsOperationRetriesCount, () => 10);

			var itemSearchFilterCollectionFactory =
				RegisterSingleton(() => new ItemSearchFilterCollectionFactory(CommonOutprocContainer.CurrentTimeProvider()));

			// Passed as the first argument to EwsMessagePartScanner; false by default.
			_useEwsBackgroundScanDelay = Container.RegisterOverridableSingleton(() => _useEwsBackgroundScanDelay, () => false);

			// Templates use the percent marker. This transformer feeds the deleted-attachments
			// info provider.
			var templateTransformer = RegisterSingleton<ITemplateTransformer>(() => new TemplateTransformer(Marker.PercentMarker));
			var deletedAttachmentsInfoProvider = RegisterSingleton(() =>
			                                                       new AntivirusDeletedAttachmentsInfoProvider(
			                                                       	CommonOutprocContainer.ProductCulture(),
			                                                       	CommonOutprocContainer.ConfigurationManager(),
			                                                       	templateTransformer()));

			// The mailbox and public-folder enumerators share one recoverable provider and one
			// search-filter factory. Each message goes through the part scanner, then through the
			// message scanner with the deleted-attachment info. The concurrent scanner runs this
			// work on _ewsScanningThreadsCount threads, 8 by default, through the job executer.
			var antivirusMailboxScanner = RegisterSingleton(() => new AntivirusMailboxScanner(
																new MailboxEnumeratorFactory(exchangeServiceProvider(),
																								 itemSearchFilterCollectionFactory(),
																								 CommonOutprocContainer.ComponentLogger()),
		                                                        new PublicFolderEnumeratorFactory(exchangeServiceProvider(),
		                                                                                          itemSearchFilterCollectionFactory(),
		                                                                                          CommonOutprocContainer.ComponentLogger()), 
																CommonOutprocContainer.ComponentLogger(),
																CommonOutprocContainer.Infrastructure.ResourceProvider(),
																new EwsConcurrentMessagesScanner(
																	new EwsMessageScanner(
																	new EwsMessagePartScanner(_useEwsBackgroundScanDelay(), 
																	vsapiBox.MessageProcessor(), 
																	CommonOutprocContainer.ComponentLogger(),
																CommonOutprocContainer.ObjectStore()),
																deletedAttachmentsInfoProvider(),
																CommonOutprocContainer.ComponentLogger()),
																exchangeServiceProvider(),
																_ewsScanningThreadsCount(),
																CommonOutprocContainer.JobExecuter(),
																CommonOutprocContainer.ComponentLogger())));

			// This manager and the concurrent scanner use the same job executer from the shared
			// container.
			var mailboxScanningTasksManager =
				RegisterSingleton(
					() =>
					new MailboxScanningTasksManager(CommonOutprocContainer.JobExecuter(),
					                                antivirusMailboxScanner()));

			// The settings are applied together with the other eager objects rather than directly
			// in this constructor.
			EagerObjectsInitializer.Add(SetServicePointManagerSettings);

			// When this lambda runs, calling mailboxScanningTasksManager() builds the whole
			// registered chain above. Calls to the published service are wrapped by the logging
			// aspect.
			container.PublishServices(
				() => new[] { PublishedService.CreatePublishedService<IMailboxScanningTasksManager>(mailboxScanningTasksManager()) },
				EagerObjectsInitializer,
				aspectApplier: CommonOutprocContainer.Logging.LoggingAspectApplier,
				logger: CommonOutprocContainer.Logging.ComponentLogger,
				securityType: WcfServicePipeSecurityType.System);
		}

		private static void SetServicePointManagerSettings()
		{
			// The helper runs first, so the limit of 20 set on the next line is the value left in
			// effect.
			ServicePointManagerHelper.ConfigureServicePointManager(false);
			ServicePointManager.DefaultConnectionLimit = 20;
		}

		#region Внепроцесс

		/// <summary>
		/// Создает экземпляр типа <see cref="RenviliaOutprocServiceContainer"/>.
		/// </summary>
		/// <param name="container">
		/// Объект, регистрирующий сервисы.
		/// </param>
		/// <param name="eagerObjectsInitializer">
		/// Объект, инкапсулирующий порядок инициализации типов с агрессивной инициализацией.
		/// </param>
		/// <param name="shouldWriteOnlyErrors">
		/// Флаг, указывающий, нужно ли записывать в лог, информацию из компонента с уровнем серьезности <see cref="Enterprise.Common.Logging.EventSeverity.Warning"/>.
		/// </param>
		/// <returns>
		/// Экземпляр типа <see cref="RenviliaOutprocServiceContainer"/>.
		/// </returns>
		public static RenviliaOutprocServiceContainer CreateCommonOutprocContainer(ILiteContainerContentManager container,
			IEagerObjectsInitializer eagerObjectsInitializer, bool shouldWriteOnlyErrors)
		{
			// Names the process AntivirusMailboxAgent with the log category mailbox_scanner.
			// Crashes are reported under the mailbox scanner component id, and the
			// unhandled-exception text comes from the antivirus resource string.
			return new RenviliaOutprocServiceContainer(container,
				eagerObjectsInitializer,
				resourceProvider => ResourcesStringsResourceProviderHelper.GetString_Antivirus_UnhandledException(resourceProvider),
				"AntivirusMailboxAgent",
				ProcessCrashHandlerGetterFactory.Create(FailedComponentId.MailboxScanner),
				shouldWriteOnlyErrors,
				categoryName: "mailbox_scanner",
				memoryUsageLimitationPolicyGetter: _ => GetMemoryUsageLimitationPolicy());
		}

		/// <summary>
		/// Returns a new policy with fixed arguments each time it is called. The getter passed in
		/// CreateCommonOutprocContainer calls it and ignores its own argument.
		/// </summary>
		private static MemoryUsageLimitationPolicy GetMemoryUsageLimitationPolicy()
		{
			return new MemoryUsageLimitationPolicy
					   (false, 0, 4000, true, true, true);
		}

		# endregion
	}
}
