/*
 * Builds and wires the watchdog service's internal sub-containers: logging, updaters, antivirus
 * and antispam features, object store, licensing, backup, crash dumps and mailbox counting.
 * CreateInternalContainers assigns container properties and registers singleton factories, many of
 * them lambdas that read properties assigned later in the same method, so none may be invoked
 * before the method returns. Objects that must exist at startup are queued on the eager objects
 * initializer. EagerInitializer then runs in a fixed order: service publishers, update rollbacks,
 * status refreshes, then the remaining publishers. The private helpers build SQL connection
 * factories, failover resolvers and WCF service publishers, each of which wraps services with a
 * logging aspect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;

using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.ObjectStore;



namespace Renvilia.Containers.Watchdog
{
	/// <summary>
	/// Internal container, configures some kernel's modules and its dependencies
	/// </summary>
	public sealed partial class WatchdogContainer : LiteContainerBase
	{
		/// <summary>
		/// Order matters only for values read directly here. The startup container and its children
		/// are assigned first, and isAntivirusFeatureInstalled is computed before both updater
		/// containers. Anything read inside a lambda may be assigned further down.
		/// </summary>
		private void CreateInternalContainers( ILiteContainer container,
			IEagerObjectsInitializer eagerObjectsInitializer,
			Common.Containers.StartupEnvironmentContainer startupEnvironmentContainer )
		{
			StartupContainer = startupEnvironmentContainer;

			CommonContainer = StartupContainer.CommonContainer;

			_loggerEventsContainer = StartupContainer.LoggerEventsContainer;


			// The logger lambda reads WatchdogLoggingContainer, which is assigned only on the next
			// statement, so it works only if the lambda is not invoked during this constructor.
			ReactiveTestsDefaultContainer = new ReactiveTestsDefaultContainer( container,
				() => WatchdogLoggingContainer.ReactiveEventsProductLogger() );

			WatchdogLoggingContainer = new WatchdogLoggingContainer( container, this,
				eagerObjectsInitializer,
				shouldWriteOnlyErrors: false );

			// Used below only by the licensing consumption container.
			var containerSetup = new LiteContainerSetup( container );


			WatchdogTasksContainer = new WatchdogTasksContainer( container, eagerObjectsInitializer, this );
				
			CommonRenviliaUpdaterContainer = new Updater.CommonRenviliaUpdaterContainer( container );


			// Computed once from the deployment information; the result decides both the updater
			// container and the bases updater task below.
			var isAntivirusFeatureInstalled = IsAntivirusFeatureInstalled( StartupContainer.DeploymentInformation() );

			// The real container is always constructed, even when it is then replaced by the stub.
			// Its lambdas refer to AntivirusFeatureContainer, UpdaterFacadeContainer,
			// LicensingFacadeContainer, KsnSenderFacadeContainer and
			// _dlpOrAntivirusBasesUpdaterTask, all of which are assigned later in this method.
			var antivirusCommonUpdaterContainer =
				new AntivirusCommonUpdaterContainer( container, this,
					() => _dlpOrAntivirusBasesUpdaterTask(),
					() => AntivirusFeatureContainer.AntivirusBasesSmokeTester(),
					() => AntivirusFeatureContainer.AntivirusTaskFactory(),
					() => UpdaterFacadeContainer.UpdaterServiceInstanceController(),
					() => AntivirusFeatureContainer.AntivirusOutprocController(),
					() => LicensingFacadeContainer.CommonLicensingFacadeContainer.ServiceInstanceController(),
					() => KsnSenderFacadeContainer.ProcessServiceInstanceController(),
					() => CommonNativePdkUsingOutprocsControllers() );

			AntivirusCommonUpdaterContainer =
				isAntivirusFeatureInstalled
					? antivirusCommonUpdaterContainer
					: (IAntivirusCommonUpdaterContainer)new AntivirusCommonUpdaterContainerStub();

			// The choice is made each time the delegate runs, but from the captured flag. If the
			// feature is installed, the task is the version settings updater. Otherwise it is the
			// transactional updater taken from AntivirusCommonUpdaterContainer, which in that case
			// is the stub.
			_dlpOrAntivirusBasesUpdaterTask = () => isAntivirusFeatureInstalled
				? AntivirusFeatureContainer.AntivirusVersionSettingsUpdater()
				: AntivirusCommonUpdaterContainer.TransactionalAntivirusUpdater();


			ConfigurationContainer = new WatchdogConfigurationContainer( container, eagerObjectsInitializer, this );


			UpdaterFacadeContainer = new Updater.RenviliaUpdaterFacadeContainer( container,
				eagerObjectsInitializer,
				watchdogContainer: this );


			// Only the inner feature container is kept; the facade object itself is not stored.
			AntispamFeatureContainer =
				new Antispam.AntispamFeatureFacadeContainer(
					container,
					eagerObjectsInitializer,
					this )
					.AntispamFeatureContainer;

			AntivirusFeatureContainer =
				new Antivirus.AntivirusFeatureFacadeContainer(
					container,
					eagerObjectsInitializer,
					this,
					AntivirusCommonUpdaterContainer )
					.AntivirusFeatureContainer;
			
			KsnSenderFacadeContainer = new Ksn.KsnSenderFacadeContainer( container, eagerObjectsInitializer, this );


			// Resolves the "store" path on every call. The same delegate feeds both the object
			// store container and the persistent file store, so they share one root.
			var getObjectStoreRootPath = new Func<string>( () => DataPathResolver().Resolve( "store" ) );

			ObjectStoreContainer = new Enterprise.ObjectStore.ObjectStoreContainer( container, getObjectStoreRootPath,
				getObjectStoreLogger: () => WatchdogLoggingContainer.ObjectStoreLogger() );

			// Built on the shared root path, with the buffer codec and the object store logger.
			// Exposed as IPersistentStore.
			PersistentObjectStore =
				RegisterSingleton<IPersistentStore>( () =>
					new PersistentFileStore(
						new PersistentObjectStorePathResolver( getObjectStoreRootPath() ),
						new BufferXorCodec(),
						WatchdogLoggingContainer.ObjectStoreLogger() ) );

			// The cleaner works from the object store container's path resolver, not from the raw
			// root path.
			var objectStoreTemporaryFolderCleaner = RegisterSingleton( () =>
				new ObjectStoreTemporaryFolderCleaner(
					ObjectStoreContainer.ObjectStorePathResolver(),
					WatchdogLoggingContainer.ObjectStoreLogger() ) );

			// Clean runs during eager initialization, so temporary store files are cleared at
			// startup.
			eagerObjectsInitializer.Add( () => objectStoreTemporaryFolderCleaner().Clean() );



			WatchdogStatisticsContainer = new WatchdogStatisticsContainer( container, this );

			LicensingFacadeContainer = new Licensing.RenviliaLicensingFacadeContainer( container, eagerObjectsInitializer, this );


			WatchdogDashboardContainer = new WatchdogDashboardContainer( container, eagerObjectsInitializer, this );


			LicensingNotificationContainer =
				new Licensing.LicensingNotificationContainer( container, this,
					licensingSubsystemTypeName: () => CommonContainer.ResourceProvider().GetString_Licensing_BaseSubsystemName(),
					licensingLoggingComponentName: Licensing.LicensingNotificationContainer.SubsystemNameLogStringLiterals.Licensing );


			ExchangeStoragesSettingsStorageContainer =
				new ExchangeStorages.ExchangeStoragesSettingsFacadeContainer( container, this )
					.ExchangeStoragesSettingsContainer;


			KscIntegrationContainer = new Ksc.KscIntegrationContainer( container, this );


			// A licensing-specific reactive test logger, passed to the consumption container
			// below.
			var licensingReactiveLogger = RegisterSingleton( () =>
				ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<Enterprise.Licensing.LicensingEventType>(
					"Licensing" ) );

			// Wraps the common licensing provider together with the configuration manager. The
			// same accessor is shared by the consumption container, the ticket refresher and both
			// UI provider delegates.
			var auditDataSavingLicensingProvider = RegisterSingleton( () =>
				new Licensing.AuditDataSavingLicensingProvider(
					LicensingFacadeContainer.CommonLicensingFacadeContainer.LicensingProvider(),
					ConfigurationContainer.ConfigManager() ) );


			// Every dependency is passed as a delegate, so the licensing container reads
			// configuration, executers and loggers only when it needs them. Only the server
			// product installation subset type is listed for serialization.
			BaseLicensingContainer =
				new Enterprise.Containers.Licensing.LicensingConsumptionContainer( containerSetup, 
					getLicensingProvider: () => auditDataSavingLicensingProvider(),
					getDelayedJobExecuter: () => SchedulerDelayedJobExecuter(),
					getAfterSubsetUpdatedEventSource: () => ConfigurationContainer.SubsetUpdatesEventSource(),
					subsetsToSerialize: new[] { typeof( Configuration.SecurityForExchange.ExchangeServer.IServerProductInstallation3 ) },
					getConfigurationLoader: () => ConfigurationContainer.ConfigManager(),
					getReactiveLogger: () => licensingReactiveLogger(),
					getGeneralSubsetUpdateExecuter: () => GeneralExecuter(),
					eagerObjectsInitializer: eagerObjectsInitializer );


			// Registers a default poll period of one hour that can be overridden. The auto
			// refresher reads it once when it is created.
			_ticketRefreshPollPeriod = RegisterOverridableSingleton( () => _ticketRefreshPollPeriod,
				() => TimeSpan.FromHours( 1 ) );

			var activationTicketRefresher =
				RegisterSingleton( () =>
					new Enterprise.Licensing.ActivationTicketRefresher(
						auditDataSavingLicensingProvider(),
						ConfigurationContainer.ConfigManager(),
						CommonContainer.CurrentTimeProvider(),
						EventLog(),
						KernelLogger(),
						CommonContainer.ResourceProvider() ) );

			var activationTicketAutoRefresher =
				RegisterSingleton( () =>
					new Enterprise.Licensing.ActivationTicketAutoRefresher(
						activationTicketRefresher(),
						SchedulerDelayedJobExecuter(),
						KernelLogger(),
						_ticketRefreshPollPeriod() ) );

			eagerObjectsInitializer.Add( () => activationTicketAutoRefresher() );


			// The subset updater links the licensing status manager and provider to the
			// configuration manager. Queued eagerly on the next statement.
			var baseLicensingStatusSubsetUpdater = RegisterSingleton( () =>
				new Licensing.LicensingStatusSubsetUpdater(
					BaseLicensingContainer.LicensingStatusManager(),
					BaseLicensingContainer.LicensingStatusProvider(),
					ConfigurationContainer.ConfigManager() ) );

			eagerObjectsInitializer.Add( () => baseLicensingStatusSubsetUpdater() );

			// The writer gets its status sources, event log, culture, KSC events notifier and
			// subsystem names through one parameters object. Its ServerProductInstallation
			// property is registered with the persistence manager.
			var baseLicensingStatusEventLogWriter =
				RegisterSingletonWithPersistenceManager( () =>
					new Licensing.RenviliaLicensingStatusChangeEventLogWriter(
						new Enterprise.Licensing.LicensingStatusChangeEventLogWriterParameters(
							BaseLicensingContainer.LicensingStatusManager(),
							BaseLicensingContainer.LicensingStatusProvider(),
							EventLog(),
							CommonContainer.ResourceProvider(),
							regionalSettingsCulture: CommonContainer.RegionalSettingsCulture(),
							eventsNotifier: KscIntegrationContainer.EventsNotifier(),
							subsystemName: CommonContainer.ResourceProvider().GetString_Licensing_BaseSubsystemName(),
							subsystemDisplayNameLogString: Licensing.LicensingNotificationContainer.SubsystemNameLogStringLiterals.Licensing,
							logUserChangedLicensing: new Licensing.UserChangedLicensingEventLoggerBinder(
								LicensingNotificationContainer.UserChangedLicensingEventLogger(),
								ConfigurationContainer.NonCachingConfigManager() )
								.LogUserChangedLicensing ) ),
					( configurator, writer ) => configurator.AddPersistedProperty( () => writer.ServerProductInstallation ) );

			eagerObjectsInitializer.Add( () => baseLicensingStatusEventLogWriter() );



			// Exposes the consumption container's refresher, which EagerInitializer calls after
			// the status updaters.
			LicensingStatusRefresher = RegisterSingleton( () =>
				BaseLicensingContainer.LicensingStatusRefresher() );


			// Both UI delegates return the same audit-saving provider instance as licensing
			// itself.
			BaseLicensingProviderForUi = () => auditDataSavingLicensingProvider();
			_readOnlyBaseLicensingProviderForUi = () => auditDataSavingLicensingProvider();



			WatchdogBackupContainer = new WatchdogBackupContainer( container, eagerObjectsInitializer, this, WatchdogLoggingContainer );

			
			var exchangeMailboxCounterStub = RegisterSingleton<MailboxCounting.IExchangeMailboxCounter>( () =>
				new MailboxCounting.ExchangeMailboxCounterStub() );

			var exchangeMailboxCounter = RegisterSingleton<MailboxCounting.IExchangeMailboxCounter>( () =>
				new MailboxCounting.ExchangeMailboxCounter( ServerHostName(), KernelLogger() ) );

			// Chosen when first requested. The stub is used if the mailbox role is absent or the
			// installation is a stub installation; for example, a server without the mailbox role
			// gets the stub. Only the real counter uses ServerHostName and KernelLogger.
			var mailboxCounter = RegisterSingleton<MailboxCounting.IExchangeMailboxCounter>( () =>
				!ConfigurationContainer.ExchangeRolesProvider().IsMailboxRoleExist ||
				ConfigurationContainer.IsStubInstallation()
					? exchangeMailboxCounterStub() 
					: exchangeMailboxCounter() );
			// Runs through the scheduler's delayed job executer with whichever counter was chosen,
			// and logs events under "MailboxCountUpdater".
			var exchangeMailboxCountUpdater = RegisterSingleton( () =>
				new MailboxCounting.ExchangeMailboxCountUpdater(
					SchedulerDelayedJobExecuter(),
					mailboxCounter(),
					ConfigurationContainer.ConfigManager(),
					KernelLogger(),
					ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<MailboxCounting.ExchangeMailboxCountUpdater.ReactiveEvent>( "MailboxCountUpdater" ) ) );

			// Queued so the updater is created at startup.
			eagerObjectsInitializer.Add( () => exchangeMailboxCountUpdater() );

		}

		/// <summary>
		/// Convenience overload that supplies the configured database timeout and the support
		/// information logger.
		/// </summary>
		[Pure]
		private Enterprise.Configuration.Subsets.DeploymentInformation.ConfigurationDrivenSqlConnectionFactory
			CreateConfiguredSqlConnectionFactory< TSubset >()
			where TSubset : Enterprise.Configuration.Subsets.DeploymentInformation.IBackendDatabaseConfiguration2
		{
			return CreateConfiguredSqlConnectionFactory< TSubset >( 
				_databaseConnectionTimeout(), SupportInformationLogger() );
		}

		/// <summary>
		/// TSubset is loaded from the configuration manager each time the factory's lambda runs,
		/// not when the factory is created.
		/// </summary>
		[Pure]
		private Enterprise.Configuration.Subsets.DeploymentInformation.ConfigurationDrivenSqlConnectionFactory
			CreateConfiguredSqlConnectionFactory< TSubset >( int connectionTimeout,
				Enterprise.Common.Logging.ISupportInformationLogger logger )
			where TSubset : Enterprise.Configuration.Subsets.DeploymentInformation.IBackendDatabaseConfiguration2
		{
			return new Enterprise.Configuration.Subsets.DeploymentInformation.ConfigurationDrivenSqlConnectionFactory(
				() => ConfigurationContainer.ConfigManager().Load< TSubset >(),
				connectionTimeout,
				logger,
				CommonContainer.ResourceProvider(),
				VerboseKernelLogger() );
		}

		/// <summary>
		/// Builds a resolver for the subset type from the given connection factory, the
		/// configuration manager and the scheduler's delayed job executer.
		/// </summary>
		[Pure]
		private Enterprise.Configuration.Subsets.
				DeploymentInformation.FailoverPartnerResolver< TBackendDatabaseConfigurationSubset >
			CreateFailoverPartnerResolver< TBackendDatabaseConfigurationSubset >( 
				Enterprise.Common.DatabaseAccess.IDatabaseConnectionFactory databaseConnectionFactory )
			where TBackendDatabaseConfigurationSubset :
				Enterprise.Configuration.Subsets.DeploymentInformation.IBackendDatabaseConfiguration2
		{
			return new Enterprise.Configuration.Subsets.
				DeploymentInformation.FailoverPartnerResolver< TBackendDatabaseConfigurationSubset >( 
					databaseConnectionFactory,
					ConfigurationContainer.ConfigManager(),
					SchedulerDelayedJobExecuter(),
					SupportInformationLogger() );
		}
			
		/// <summary>
		/// Unsecure critical services are published first, then secure critical and optional
		/// services. After that, any unfinished antivirus and antispam update transactions are
		/// rolled back as UpdateTransactionFailure, so the bases status updates that follow reflect
		/// the rolled-back state.
		/// </summary>
		private void EagerInitializer()
		{
			// First unsecure core critical services.
			//
			_internalUnsecureCoreCriticalServicesPublisher();

			// Then secure critical services.
			//
			_internalCoreCriticalServicesPublisher();

			// Optional services.
			//
			_optionalServicesPublisher();

			AntivirusFeatureContainer.AntivirusUpdaterTransactionOnServiceStartRollbacker()
				.RollbackUncompletedTransaction(
					Enterprise.Configuration.Subsets.Updates.UpdateResultCode.UpdateTransactionFailure );

			AntispamFeatureContainer.AntispamUpdaterTransactionOnServiceStartRollbacker()
				.RollbackUncompletedTransaction(
					Enterprise.Configuration.Subsets.Updates.UpdateResultCode.UpdateTransactionFailure );

			AntivirusCommonUpdaterContainer.AntivirusBasesStatusUpdater().UpdateBasesStatus();
			AntispamFeatureContainer.AntispamBasesStatusUpdater().UpdateBasesStatus();

			// Licensing status is refreshed before the interceptor, KSC and external services are
			// published.
			LicensingStatusRefresher().RefreshLicensingStatus();

			// The returned controller is discarded; the call only obtains it.
			UpdaterFacadeContainer.BasesRetranslationController();


			_interceptorServicesPublisher();

			_kscServicesPublisher();


			// External publishers are grouped by audience, ending with the watchdog's own external
			// services.
			_externalCommonServicesPublisher();
			_externalAnyAdministratorServicesPublisher();
			_externalProductAdministratorsAndAvSecurityOfficersServicesPublisher();
			_externalProductAdministratorServicesPublisher();

			_externalWatchdogServicesPublisher();
		}
		
		/// <summary>
		/// All crash objects share one null interop logger. The exception filter uses the raw
		/// native dump creator, while the exposed CrashDumpCreator goes through the outproc
		/// decorator and adds execution context.
		/// </summary>
		private void RegisterCrashHandlingObjects()
		{	
			var interopLogger = new Enterprise.Common.PostMortemDebugging.NullInteropLogger();

			var nativeCrashDumpCreator = RegisterSingleton( () =>
				new Enterprise.Common.Interop.PostMortemDebugging.CrashDumpCreator( interopLogger ) );

			// LoggerFolderSettings on the decorator is managed by the persistence manager.
			var nativeCrashDumpCreatorDecorator =
				RegisterSingletonWithPersistenceManager( () =>
					new Enterprise.Logging.CrashDumpCreatorOutprocDecorator( interopLogger,CommonContainer.InstallationPathResolver() ),
					( configurator, decorator ) => configurator.AddPersistedProperty(
						() => decorator.LoggerFolderSettings ) );
			

			CrashDumpCreator = RegisterSingleton<Enterprise.Common.PostMortemDebugging.ICrashDumpCreator>( () =>
				new Enterprise.Common.PostMortemDebugging.ProductCrashDumpCreator(
					nativeCrashDumpCreatorDecorator(),
					CommonContainer.ExecutionContextManager() ) );

			var crashDumpCreatingUnhandledExceptionFilter =
				RegisterSingletonWithPersistenceManager( () =>
					new global::Watchdog.Implementation.PostMortemDebugging.ConfigurableCrashDumpCreatingUnhandledExceptionFilter(
						nativeCrashDumpCreator(),
						ConfigurationContainer.ConfigManager(),
						KernelLogger(),
						CommonContainer.ResourceProvider(),
						CommonContainer.InstallationPath(),
						KsnSenderFacadeContainer.ServiceSideFailureStatisticsSender(),
						ProcessFailureEventSaver() ),
					( configurator, filter ) => configurator.AddPersistedProperty( () => filter.LoggerFolderSettings ) );

			// Uses the _eagerObjectsInitializer field, not a parameter, so the filter is created
			// at startup.
			_eagerObjectsInitializer.Add( () => crashDumpCreatingUnhandledExceptionFilter() );
		}

		/// <summary>
		/// Defaults to a pipe restricted to Administrators. No role-based authorization manager is
		/// attached.
		/// </summary>
		private Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher
			CreateInternalServicePublisher(IEnumerable<Enterprise.Common.ServiceInfrastructure.PublishedService> publishedServices,
				Enterprise.Common.Services.Wcf.WcfServicePipeSecurityType securityType =
					Enterprise.Common.Services.Wcf.WcfServicePipeSecurityType.Administrators )
		{
			return new Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher(
				AddLoggingAspectToPublishedService( publishedServices ),
				new Common.WatchdogPipelineEndpointDescriber( securityType ) );
		}

		/// <summary>
		/// Opens the pipe to authenticated users and relies on the role-based authorization manager
		/// built from usersRoles.
		/// </summary>
		private Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher
			CreateInternalServicePublisher( IEnumerable< Enterprise.Common.ServiceInfrastructure.PublishedService > publishedServices,
				params Common.ActiveDirectoryConfigurationStorage.UserRole[] usersRoles )
		{
			return new Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher(
				AddLoggingAspectToPublishedService( publishedServices ),
				new Common.WatchdogPipelineEndpointDescriber(
					Enterprise.Common.Services.Wcf.WcfServicePipeSecurityType.AuthenticatedUsers ),
				KernelLogger(),
				CreateRoleBasedAuthorizationManager( usersRoles ) );
		}

		/// <summary>
		/// Each service instance is wrapped with a logging aspect for its interface type and
		/// recreated with the new logging schema. ToArray wraps every service once, immediately; an
		/// empty input gives an empty array.
		/// </summary>
		private IEnumerable< Enterprise.Common.ServiceInfrastructure.PublishedService > AddLoggingAspectToPublishedService(
			IEnumerable<Enterprise.Common.ServiceInfrastructure.PublishedService> publishedServices )
		{
			return publishedServices.Select(
				service => Enterprise.Common.ServiceInfrastructure.PublishedService.
					CreatePublishedService(
						WatchdogLoggingContainer.AddLoggingAspect(
							service.ServiceInstance,
							service.ServiceInterfaceType,
							KernelLogger() ),
						service.ServiceInterfaceType,
						useNewLoggingAspectSchema: true ) ).ToArray();
		}

		/// <summary>
		/// Passes the watchdog logging aspect applier to the overload that builds external
		/// publishers.
		/// </summary>
		private Enterprise.Common.ServiceInfrastructure.WcfServicesPublisher
			CreateExternalServicePublisher(IEnumerable< Enterprise.Common.ServiceInfrastructure.PublishedService > publishedServices,
				params Common.ActiveDirectoryConfigurationStorage.UserRole[] usersRoles )
		{
			return CreateExternalServicePublisher( publishedServices,
				WatchdogLoggingContainer.LoggingAspectApplier(),
				usersRoles );
		}
	}
}
