/*
 * Wires the console snap-in's services into a lightweight container. The constructor turns each
 * service into a Func, mostly through RegisterSingleton, and exposes those Funcs as properties for
 * scope nodes, presenters and optional containers. The lambdas read this instance's properties and
 * fields only when invoked. So a registration may refer to a service assigned further down, such
 * as AdObjectPicker or RootNode, but no Func may be invoked before its property is assigned.
 * Several thunks go to the eager objects initializer because nothing else requests them. Timeouts,
 * parallelism, caching and role checking use RegisterOverridableSingleton with a default factory,
 * and the remaining methods build per-call helpers and settings containers.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using System.Windows.Interop;

using Enterprise.Common;
using Enterprise.Common.Diagnostic;
using Enterprise.Common.Ui;
using Enterprise.Common.Interop;
using Enterprise.Common.Interop.Interfaces;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Enterprise.Common.Patterns;
using Enterprise.Common.ReactiveTests;
using Enterprise.Common.ReactiveTests.Logging;
using Enterprise.Common.Services;
using Enterprise.Common.Threading;

using Enterprise.Logging.ComponentLogging;
using Enterprise.Logging;
using Enterprise.Logging.TraceListeners;

using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.ActiveDirectory;
using Enterprise.Ui.Mmc.Presentation.Controls;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Presenters;
using Enterprise.Ui.Mmc.Presentation.Services;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Enterprise.Ui.Mmc.Presentation.InputServices;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.UiDataBinding;
using Enterprise.Ui.Mmc;
using Enterprise.Common.Localizing;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.ActingUser;

using Enterprise.Configuration.Editing;
using Enterprise.Configuration;
using Enterprise.Configuration.BatchLoading;
using Enterprise.Configuration.Persistence;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Configuration.Validation;
using Enterprise.Configuration.Storage;
using Renvilia.Containers.Mmc.ScopeNodes.Profiles;

using Renvilia.Containers.Mmc.ScopeNodes.Root;
using Renvilia.Containers.Mmc.ScopeNodes;

using Microsoft.ManagementConsole;

using Common.ActiveDirectoryConfigurationStorage;
using Common.ActiveDirectoryProviders;
using Common.Containers;
using Common.Logging;

using Ui.Mmc.Implementation.ConnectionManagement;
using Ui.Mmc.Implementation;
using Ui.Mmc.Implementation.AsyncBatchRemoteOperations;

namespace Renvilia.Containers.Mmc
{
    /// <summary>
    /// Контейнер для классов консоли администрирования.
    /// </summary>
    public sealed class MmcConsoleContainer : CommonConsoleContainer
    {
        /// <summary>
        /// Facility for the modal progress dialog, used by TrackableAsyncOperationPerformer. It is
        /// assigned near the end of the constructor, after the lambda that reads it; that works
        /// only because the field is read when the performer factory runs.
        /// </summary>
        private readonly Func<ModalWaitDialogProgressReporterFacility> _progressTrackerFacility;

        /// <summary>
        /// Degree of parallelism passed to AsyncBatchRemoteOperationsPerformer, 200 by default.
        /// </summary>
        private readonly Func<int> _asyncBatchRemoteOperationsPerformerDegreeOfParallelism;

        /// <summary>
        /// Role checker behind ProductUserRoles; its default is the edge-mode checker built in the
        /// constructor.
        /// </summary>
        private readonly Func<IDomainUserMemberOfUserRoleChecker> _domainUserMemberOfProductUserRoleChecker;

        /// <summary>
        /// How long cached Active Directory group members are kept, ten minutes by default.
        /// </summary>
        private readonly Func<TimeSpan> _activeDirectoryGroupMembersProviderCachingInterval;

        /// <summary>
        /// Apart from the scope node context, the eager thunks and the optional container load at
        /// the end, it builds nothing directly. Every other service is a factory registered here.
        /// The snap-in is used only inside the DialogPresenter factory, through its Console.
        /// </summary>
        public MmcConsoleContainer(ILiteContainerContentManager container,
                                    IEagerObjectsInitializer eagerObjectsInitializer, SnapInBase snapin,
                                    StartupEnvironmentContainer startupEnvironmentContainer,
                                    IGuard productServicesGuard, Application application)
            : base(container, startupEnvironmentContainer, eagerObjectsInitializer)
        {
            // Application and the guard are the constructor arguments wrapped in plain lambdas
            // rather than container registrations, so every call returns the objects that were
            // passed in.
            Application = () => application;
            ProductServicesGuard = () => productServicesGuard;
            
            // One context shared by the root node and the password protection node, so both scope
            // nodes get the same instance.
            var mmcBoundScopeNodeContext = new MmcBoundScopeNodeContext(this);

            // Merges the shared style dictionary from the presentation assembly into the WPF
            // application resources. No service depends on it, so the next line queues it with the
            // eager initializer; otherwise the merge would never run.
            var setupThemes = RegisterSingleton(() => Application().Resources.InlineInitialize(item => item.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri(@"pack://application:,,,/Enterprise.Ui.Mmc.Presentation;component/Styles/AllStyles.xaml", UriKind.Absolute) })));
            eagerObjectsInitializer.Add(() => setupThemes());

            // AdObjectPicker is read when this factory runs, so its later assignment is in time as
            // long as nothing requests UserNameRequester during construction.
            UserNameRequester = RegisterSingleton<IUserNameRequester>(() => new ActiveDirectoryUserNamePicker(AdObjectPicker()));

            // The online help presenter is chosen for the UI culture and resource provider, and
            // the outer presenter receives the same resource provider.
            HelpPresenter =
                RegisterSingleton(
                    () =>
                    new HelpPresenter(OnlineHelpPresenterFactory.CreateOnlineHelpPresenter(CommonContainer.UiCulture(), CommonContainer.ResourceProvider()), CommonContainer.ResourceProvider()));

            HelpExecuter = RegisterSingleton(() => new HelpExecuter(HelpPresenter()));

            // Dialogs are shown through the snap-in console captured from the constructor
            // argument.
            DialogPresenter = RegisterSingleton(() => new DialogPresenter(snapin.Console));

            // Not exposed; it is only the display stage inside errorPresenter below.
            var errorDialogPresenter = RegisterSingleton(() => new ErrorDialogPresenter());
            // Like UserNotifier, the file dialogs and ErrorPresenter, confirmation is exposed only
            // through a Silentable wrapper around a DialogPresenter-based implementation.
            ConfirmationRequester = RegisterSingleton(() => new SilentableConfirmationRequester(DialogPresenter(), CommonContainer.ResourceProvider()));

            // The inner notifier receives the product name string read from the resource provider,
            // alongside DialogPresenter.
            UserNotifier =
                RegisterSingleton(
                    () => new SilentableUserNotifier(new UserNotifier(DialogPresenter(),
                                                                      EnterpriseResourcesStringsResourceProviderHelper.
                                                                          GetString_Common_ProductName(
                                                                              CommonContainer.ResourceProvider()))));

            // Invalid input messages go through UserNotifier and therefore through its Silentable
            // wrapper.
            InvalidInputNotifier = RegisterSingleton(() => new InvalidInputNotifier(CommonContainer.ResourceProvider(), UserNotifier()));

            // A single error filter shared by ViewModelBasedErrorPresenter, errorPresenter and the
            // connection tester, so all three map an Exception to an ErrorViewModel the same way.
            var errorFilter = RegisterSingleton(() => new MmcErrorFilterFactory(GeneralLogger(), CommonContainer.ResourceProvider()).CreateErrorFilter());
            ViewModelBasedErrorPresenter = RegisterSingleton(() => new ViewModelBasedErrorPresenter(errorFilter()));

            UserFolderRequester = RegisterSingleton(() => new ChooseFolderDialog(GeneralLogger()));

            // The logging synchronization context is wrapped on the next line together with the
            // execution context manager. The resulting SynchronizationContext is shared by the
            // error presenter, progress facility, UI job executer, batch performer and persistence
            // managers.
            var loggingSynchronizationContext = RegisterSingleton(() => CurrentSynchronizationContext.GetLoggingCurrentSynchronizationContext(GeneralLogger()));
            SynchronizationContext = RegisterSingleton(() => new ExecutionContextAwareSyncronizationContext(loggingSynchronizationContext(), CommonContainer.ExecutionContextManager()));
            // Unwrapped presenter. ErrorPresenter exposes it behind SilentableErrorPresenter,
            // while ErrorViewModelPresenter returns this same inner instance directly, without the
            // Silentable wrapper.
            var errorPresenter = RegisterSingleton(() => new ErrorPresenter(errorDialogPresenter(), errorFilter(), SynchronizationContext(), CommonContainer.ResourceProvider()));
            ErrorPresenter = RegisterSingleton(
                           () => new SilentableErrorPresenter(errorPresenter()));
            ErrorViewModelPresenter = RegisterSingleton<IErrorViewModelPresenter>(() => errorPresenter());
			// Wraps a new AdObjectPicker and gives the wrapper the resource provider and
			// UserNotifier. It is assigned after UserNameRequester's factory, which reads it only
			// when run.
			AdObjectPicker = RegisterSingleton(() => new DomainUsersGroupRestrictiveAdObjectPicker(CommonContainer.ResourceProvider(), UserNotifier(), new AdObjectPicker()));

            // Reads _progressTrackerFacility, CommonCommandExecuter and ErrorPresenter when the
            // factory runs; the facility field is not assigned until later in this constructor.
            TrackableAsyncOperationPerformer = RegisterSingleton(() => new TrackableAsyncOperationPerformer(_progressTrackerFacility(), CommonCommandExecuter(), ErrorPresenter()));
            
            // Built from local storage, the subset serializer provider and the subset type
            // manager; the connection tester also receives it.
            ServerDeploymentInformationRetriever =
                RegisterSingleton(
                    () =>
                    new ServerDeploymentInformationRetriever(LocalStorage(), XmlSubsetSerializerProvider(), SubsetTypeManager()));
            
            // Uses the shared error filter and the deployment retriever; see
            // CreateConnectionTester for the other dependencies.
            var connectionTester = RegisterSingleton(() => CreateConnectionTester(errorFilter(), ServerDeploymentInformationRetriever()));
            // The binder tests each new server name through connectionTester, resolved on each
            // call. InlineInitialize subscribes the binder to ConnectionCreating on the root
            // node's connection manager, so creating the binder also creates RootNode. Nothing
            // else requests the binder, so without the eager registration on the next line the
            // subscription would never be made.
            var connectionAddingEventBinding = RegisterSingleton(() => new ConnectionCreatingEventBinder(serverName => connectionTester().TestConnection(serverName)).InlineInitialize(subscribingObject => RootNode().ServerConnectionManager().ConnectionCreating += subscribingObject.OnConnectionCreating));
            eagerObjectsInitializer.Add(() => connectionAddingEventBinding());

            // Built from a mutex name read from resources. Only the eager initializer references
            // it, so that is what creates it.
            var adminConsoleRunningIndicator = RegisterSingleton(CreateAdminConsoleRunningIndicator);
            eagerObjectsInitializer.Add(() => adminConsoleRunningIndicator());

            // This listener feeds a dedicated Logger whose only consumer here is the unhandled
            // exceptions handler.
            var eventTraceListener = RegisterSingleton<ITraceListener>(CreateEventLogTraceListener);
            var eventLogger = RegisterSingleton(() => new Logger(eventTraceListener(), true));

            // The handler logs through both this event log logger and the general Logger(); see
            // CreateUnhandledExceptionsHandler.
            UnhandledExceptionsHandler = RegisterSingleton(() => CreateUnhandledExceptionsHandler(eventLogger()));
            // Фасад для автоподписки на эвенты UnhandledExceptions.
            eagerObjectsInitializer.Add(() => UnhandledExceptionsHandler());

            // The root node receives the whole container and the shared context.
            // PasswordProtectionNode and the connection binder also resolve it.
            RootNode = RegisterSingleton(() => new RootScopeNode(this, mmcBoundScopeNodeContext));

            PasswordProtectionNode = RegisterSingleton(() => new PasswordProtectionScopeNode(this, mmcBoundScopeNodeContext, RootNode()));

            OpenFileDialog = RegisterSingleton(() => new SilentableOpenFileDialogAdapter(DialogPresenter()));
            SaveFileDialog = RegisterSingleton(() => new SilentableSaveFileDialogAdapter(DialogPresenter()));
            // Receives the shared SynchronizationContext, DelayedJobExecuter, a one-second
            // TimeSpan and the resource provider.
            _progressTrackerFacility = RegisterSingleton(() => new ModalWaitDialogProgressReporterFacility(SynchronizationContext(), DelayedJobExecuter(), TimeSpan.FromSeconds(1), CommonContainer.ResourceProvider()));
            // UI jobs run through the shared SynchronizationContext.
            UiJobExecuter = RegisterSingleton<IUiJobExecuter>(() => new JobExecuterWithSynchronizationContext(
                                                                        SynchronizationContext()));

            // Both lifecycle loggers come from CreateReactiveTestsComponentLogger and differ only
            // in their event type.
            SnapInLifeCycleLogger = RegisterSingleton(CreateReactiveTestsComponentLogger<SnapInLifeCycleEvents>);
            ScopeNodeLifeCycleLogger = RegisterSingleton(CreateReactiveTestsComponentLogger<ScopeNodeLifeCycleEvents>);
            
            // Receives an expression for this same property and a two-minute default. The setter
            // is public, so assigning AsyncBatchRemoteOperationsTimeout before the batch performer
            // is first built changes the timeout it gets.
            AsyncBatchRemoteOperationsTimeout = RegisterOverridableSingleton(() => AsyncBatchRemoteOperationsTimeout, () => TimeSpan.FromMinutes(2));
            // Registered on the container argument directly instead of through the base class
            // helper.
            _asyncBatchRemoteOperationsPerformerDegreeOfParallelism = container.RegisterOverridableSingleton(() => _asyncBatchRemoteOperationsPerformerDegreeOfParallelism, () => 200);
            // The timeout and parallelism Funcs are invoked inside this factory and passed as
            // plain values. The performer therefore keeps the TimeSpan and int read at that
            // moment.
            AsyncBatchRemoteOperationsPerformer = RegisterSingleton(() => new AsyncBatchRemoteOperationsPerformer(CommonCommandExecuter(), 
                                                                                                                 DelayedJobExecuter(),
                                                                                                                 UiJobExecuter(),
                                                                                                                 CommonContainer.CurrentTimeProvider(),
                                                                                                                 AsyncBatchRemoteOperationsTimeout(),
                                                                                                                 _asyncBatchRemoteOperationsPerformerDegreeOfParallelism(),
                                                                                                                 SynchronizationContext()));

            _activeDirectoryGroupMembersProviderCachingInterval = container.RegisterOverridableSingleton(() => _activeDirectoryGroupMembersProviderCachingInterval, () => TimeSpan.FromMinutes(10));
			    
            // Three layers: a data provider over DirectoryEntryFactory and the Active Directory
            // logger, a provider over it, and a caching decorator using DelayedJobExecuter and the
            // interval above. The domain role checker and ProductUserRolesFactory both receive it.
            var activeDirectoryGroupMembersProvider = container.RegisterSingleton(() => new ActiveDirectoryGroupMembersProviderCachingDecorator(new ActiveDirectoryGroupMembersProvider(new ActiveDirectoryGroupMembersDataProvider(ActiveDirectoryLogger(), DirectoryEntryFactory())), DelayedJobExecuter(),_activeDirectoryGroupMembersProviderCachingInterval()));

            // Global role SIDs; the domain checker combines them with per-profile SIDs, and
            // ProductUserRolesFactory also receives them.
            GlobalRoleSidProvider = RegisterSingleton(() => new GlobalRoleSidProvider(DirectoryEntryFactory(), CommonContainer.ResourceProvider(), ActiveDirectoryLogger()));
                
            // Gathers role SIDs for all profiles from the universal configuration container's
            // profile settings and profile SID provider factory.
            var allProfilesRoleSidProvider = RegisterSingleton(() => new AllProfilesRoleSidProvider(GeneralLogger(),
                                                                            UniversalConfigurationContainer.ProfileSettingsProvider(),
                                                                            UniversalConfigurationContainer.ProfileRoleSidProviderFactory()));

            // The real domain checker checks a user against the aggregated global and all-profile
            // SIDs. Only the memoizing decorator inside the edge-mode default uses it.
            var domainUserMemberOfProductUserRoleChecker = container.RegisterSingleton(() => new DomainUserMemberOfUserRoleChecker(DirectoryEntryFactory(),
                                                                                                                   ActiveDirectoryLogger(), CommonContainer.ResourceProvider(), activeDirectoryGroupMembersProvider(), new AggregatedRoleSidProvider(GlobalRoleSidProvider(), allProfilesRoleSidProvider())));
            // The default edge-mode checker receives LdapPathResolver and two factories instead of
            // instances. Neither the memoized real checker nor the debug stub is created until the
            // edge-mode checker invokes its factory.
            _domainUserMemberOfProductUserRoleChecker = RegisterOverridableSingleton(() => _domainUserMemberOfProductUserRoleChecker,
                                                                                     () => {
                                                                                         return new DomainUserMemberOfUserRoleCheckerWithEdgeMode(
                                                                                                     LdapPathResolver(),
                                                                                                    () =>
                                                                                                    new DomainUserMemberOfUserRoleCheckerMemoizerDecorator(
                                                                                                                domainUserMemberOfProductUserRoleChecker(), DelayedJobExecuter()),
                                                                                                    //Создает тестовый режим, для отладки ролей.
                                                                                                    () => new RenviliaDomainUserMemberOfUserRoleCheckerStub(true, false, false));
                                                                                     }
                                                                        );

            // Errors reported by ProductUserRoles go to ErrorPresenter, which the callback
            // resolves each time an error arrives.
            ProductUserRoles = RegisterSingleton(() => new ProductUserRoles(_domainUserMemberOfProductUserRoleChecker(), exception => ErrorPresenter().PresentError(exception)));

            // Logs through the snap-in lifecycle logger; ReportPresenter receives this collector.
            TempFilesCollector = RegisterSingleton(() => new TempFilesCollector(SnapInLifeCycleLogger()));

            ShellLauncher = RegisterSingleton(() => new WindowsShellLauncher());

            // Reports run through the trackable performer and use the common format and time
            // providers, the temp files collector and the shell launcher.
            ReportPresenter =
                RegisterSingleton(() => new HtmlReportPresenter(TrackableAsyncOperationPerformer(), CommonContainer.ResourceProvider(), CommonContainer.CommonServices().FormatProvider, CommonContainer.CommonServices().CurrentTimeProvider, TempFilesCollector(), ShellLauncher()));

            // Overridable factory whose default shares the group member cache, LdapPathResolver,
            // DelayedJobExecuter and ErrorPresenter with the checker path above.
            ProductUserRolesFactory =
                RegisterOverridableSingleton<IProductUserRolesFactory>(() => ProductUserRolesFactory,
                                                                       () =>
                                                                       new ProductUserRolesFactory(GlobalRoleSidProvider(),
                                                                                                   UniversalConfigurationContainer.ProfileRoleSidProviderFactory(),
                                                                                                   DirectoryEntryFactory(),
                                                                                                   CommonContainer.ResourceProvider(),
                                                                                                   ActiveDirectoryLogger(),
																								   activeDirectoryGroupMembersProvider(),
                                                                                                   LdapPathResolver(),
                                                                                                   DelayedJobExecuter(),
                                                                                                   ErrorPresenter()));

            // Not registered: every call builds a new presenter with a fresh EditingDialogFactory.
            DataEditDialogPresenter = () => CreateDataEditDialogPresenter(new EditingDialogFactory());
            // Client-side display name provider built on DirectoryEntryFactory,
            // ActiveDirectoryPathResolver and the resource provider.
            var actingUserProvider = RegisterSingleton(
                                        () =>
                                        ActingUserDisplayNameProvider.CreateClientSideUserDisplayNameProvider(
                                            DirectoryEntryFactory(), ActiveDirectoryPathResolver(), CommonContainer.ResourceProvider()));
            // Registered as a singleton, so the provider is asked for the invoking user's name on
            // first use rather than during construction.
            ActingUserDisplayName = RegisterSingleton(() => actingUserProvider().GetInvokingUserDisplayName());
			// Runs last, so the optional container, loaded by type name, receives the lite
			// container, the eager initializer and this instance after every registration above
			// exists.
			OptionalContainerLoader.Load("Renvilia.Containers.ReactiveTests.Optional.Mmc.MmcOptionalContainer", new object[] { Container, eagerObjectsInitializer, this });
        }

        public Func<IProductUserRolesFactory> ProductUserRolesFactory { get; }

        public Func<IRoleSidProvider> GlobalRoleSidProvider { get; }

        public Func<WindowsShellLauncher> ShellLauncher { get; }

        public Func<IProductUserRoles> ProductUserRoles { get; }
        
        public Func<IAdObjectPicker> AdObjectPicker { get; }

        public Func<RootScopeNode> RootNode { get; }

        public Func<PasswordProtectionScopeNode> PasswordProtectionNode { get; }

        public Func<SilentableOpenFileDialogAdapter> OpenFileDialog { get; }

        public Func<SilentableSaveFileDialogAdapter> SaveFileDialog { get; }

        public Func<ChooseFolderDialog> UserFolderRequester { get; }

        public Func<SilentableErrorPresenter> ErrorPresenter { get; }

        public Func<IErrorViewModelPresenter> ErrorViewModelPresenter { get; }

        public Func<HelpPresenter> HelpPresenter { get; }

        public Func<Application> Application { get; }

        public Func<TrackableAsyncOperationPerformer> TrackableAsyncOperationPerformer { get; }

        /// <summary>
        /// Возвращает информацию о развертывании консоли.
        /// </summary>
        public Func<ServerDeploymentInformationRetriever> ServerDeploymentInformationRetriever { get; private set; }

        public Func<ISynchronizationContext> SynchronizationContext { get; }

        public Func<IUiJobExecuter> UiJobExecuter { get; }

        public Func<ViewModelBasedErrorPresenter> ViewModelBasedErrorPresenter { get; }

        public Func<SilentableUserNotifier> UserNotifier { get; }

        public Func<SilentableConfirmationRequester> ConfirmationRequester { get; }

        public Func<HelpExecuter> HelpExecuter { get; }

        public Func<DialogPresenter> DialogPresenter { get; }
        
        public Func<InvalidInputNotifier> InvalidInputNotifier { get; }

        public Func<IGuard> ProductServicesGuard { get; }

        public Func<UnhandledExceptionsHandler> UnhandledExceptionsHandler { get; }

        public Func<IUserNameRequester> UserNameRequester { get; }

        public Func<IComponentLogger<ScopeNodeLifeCycleEvents>> ScopeNodeLifeCycleLogger { get; private set; }
        
        public Func<AsyncBatchRemoteOperationsPerformer> AsyncBatchRemoteOperationsPerformer { get; private set; }

        public Func<IComponentLogger<SnapInLifeCycleEvents>> SnapInLifeCycleLogger { get; private set; }

        public Func<IReportPresenter> ReportPresenter { get; }

        /// <summary>
        /// Тайм аут командных операций пакетной обработки удалённых устройств.
        /// </summary>
        public Func<TimeSpan> AsyncBatchRemoteOperationsTimeout { private get; set; }

        /// <summary>
        /// Holds a non-singleton lambda set in the constructor; the private setter keeps outside
        /// code from replacing it.
        /// </summary>
        public Func<IDataEditDialogPresenter> DataEditDialogPresenter { get; private set; }

        public Func<TempFilesCollector> TempFilesCollector { get; private set; }

        /// <summary>
        /// Display name of the user running the console, taken from the client-side provider.
        /// </summary>
        public Func<string> ActingUserDisplayName { get; private set; }

        /// <summary>
        /// Builds a new services bundle on each call from the registered singletons plus the base
        /// container's SubsetTypeManager and ObjectModifier.
        /// </summary>
        public ICommonUiServices CreateCommonUiServices()
        {
            return new CommonUiServices(UserNotifier(), CommonContainer.CommonServices(), TrackableAsyncOperationPerformer(), OpenFileDialog(),
                                        SaveFileDialog(), InvalidInputNotifier(), SynchronizationContext(), SubsetTypeManager(), ObjectModifier()
                                        );
        }

        /// <summary>
        /// T is constrained to struct, matching the lifecycle event types used at registration.
        /// Every logger gets the same component name literal.
        /// </summary>
        public IComponentLogger<T> CreateReactiveTestsComponentLogger<T>() where T : struct
        {
            return ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<T>("Renvilia.Mmc");
        }

        /// <summary>
        /// Регистрация общего контейнера пользовательских настроек.
        /// </summary>
        /// <typeparam name="TSettingsContainer">Тип контейнера пользовательских настроек.</typeparam>
        /// <param name="container">Контейнер лайт-контейнера.</param>
        /// <param name="createSettingsContainer">Фабрика создания контейнера пользовательских настроек.</param>
        /// <param name="configurationManager">Провайдер менеджера настроек.</param>
        /// <param name="subsetUpdatesEventSource">Источник события обновления настроек.</param>
        /// <param name="aggregatedPersistenceManagers">Список менедежров сохранения настроек.</param>
        /// <returns>Контейнер пользовательских настроек.</returns>
        public Func<TSettingsContainer> RegisterSettingsContainer<TSettingsContainer>(
                                                                                        ILiteContainerContentManager container,
                                                                                        Func<TSettingsContainer> createSettingsContainer,
                                                                                        Func<IConfigurationManager> configurationManager,
                                                                                        Func<ISubsetUpdatesEventSource> subsetUpdatesEventSource,
                                                                                        List<Func<IPersistenceManager>> aggregatedPersistenceManagers)
            where TSettingsContainer : SettingsContainer
        {
            // SetDefaultSettings runs inside the factory before the container is returned, so
            // every consumer of the returned Func sees the defaults applied.
            var settingsContainer =
                container.RegisterSingleton(
                                            () =>
                                                {
                                                    TSettingsContainer userSettings = createSettingsContainer();
                                                    userSettings.SetDefaultSettings(SubsetTypeManager());
                                                    return userSettings;
                                                });

            // A synchronous manager wrapped in a batching decorator. It reads the persisted
            // property names from the settings container, so building it also builds the settings
            // container. SubsetTypeManager fills two of its parameters.
            var persistenceManager =
                container.RegisterSingleton(
                                            () =>
    new PersistenceManagerBatchingDecorator(
        new SyncPersistenceManager(SynchronizationContext(), SubsetTypeManager(), SubsetTypeManager(), configurationManager(),
                                   subsetUpdatesEventSource(), settingsContainer(),
                                   settingsContainer().GetPersistedPropertiesNames(), GeneralLogger()), settingsContainer(),
        SynchronizationContext()));

            // Adds a thunk rather than the manager to the caller's list, so the manager is created
            // only when that entry is invoked. The list is changed in place, and each call of this
            // method adds another entry.
            aggregatedPersistenceManagers.Add(() => persistenceManager());

            // The caller gets only the settings Func; the persistence manager is reachable through
            // the list alone.
            return settingsContainer;
        }

        /// <summary>
        /// Help in edit dialogs goes through HelpExecuter, and dialogs are shown through
        /// DialogPresenter.
        /// </summary>
        public DataEditDialogPresenter CreateDataEditDialogPresenter(IEditingDialogFactory editingDialogFactory)
        {
            return new DataEditDialogPresenter(HelpExecuter(), DialogPresenter(), editingDialogFactory);
        }

        /// <summary>
        /// The source name is a literal, the category comes from resources, and category codes are
        /// looked up through the logger events container.
        /// </summary>
        private ITraceListener CreateEventLogTraceListener()
        {
            return EventLogWriter.CreateEventLogTraceListener("RENVILIA",
                                                              ResourcesBrandInvariantResourceProviderHelper.GetString_Installer_EventLogCategory(CommonContainer.ResourceProvider()),
                                                              LoggerEventsContainer.LoggerCategoryCodesLookuper());
        }

        /// <summary>
        /// The mutex name comes from resources, so the indicator is tied to that resource string.
        /// </summary>
        private RunningProcessIndicator CreateAdminConsoleRunningIndicator()
        {
            return new RunningProcessIndicator(ResourcesBrandInvariantResourceProviderHelper
                                                                  .GetString_Installer_AdminConsoleMutexName(CommonContainer.ResourceProvider()));
        }

        /// <summary>
        /// Создание тестера соединения в MMC.
        /// </summary>
        /// <param name="errorFilter">Фильтр ошибок.</param>
        /// <param name="serverDeploymentInformationRetriever">Класс, который судит о развертывании консоли</param>
        /// <returns>Объект класса ConnectionTester</returns>
        private ConnectionTester CreateConnectionTester(IHandler<Exception, ErrorViewModel> errorFilter,
                                                 ServerDeploymentInformationRetriever serverDeploymentInformationRetriever)
        {
            // Confirmation and progress use the registered singletons; the filter and retriever
            // come in as arguments.
            return new ConnectionTester(RemoteProviderFactory(), ConfirmationRequester(), TrackableAsyncOperationPerformer(),
                             errorFilter, serverDeploymentInformationRetriever, CommonContainer.ResourceProvider());
        }

        /// <summary>
        /// Создает обработчик возникающих исключений в MMC.
        /// </summary>
        private UnhandledExceptionsHandler CreateUnhandledExceptionsHandler(ILogger eventLogger)
        {
            // Aggregates the event log logger and the general Logger() through
            // ExceptionIgnoringAggregateLogger, then wraps them in a component logger with the
            // event registry under the Kernel name.
            var logger =
                new ComponentLogger(ExceptionIgnoringAggregateLogger.CreateExceptionIgnoringLogger(new[] { eventLogger, Logger() }),
                                    LoggerEventsContainer.LoggerEventRegistry(), "Kernel");

            // The handler receives the WPF application, the composed logger and the Silentable
            // ErrorPresenter.
            return new UnhandledExceptionsHandler(Application(), logger, ErrorPresenter());
        }
    }
}
