/*
 * Builds the object graph for the post-installation wizard. The constructor registers view models,
 * views, persistence managers and commands as delegates, wires them to the common, licensing and
 * KSN sub-containers, and publishes a few of them as properties. The protection, proxy, email and
 * automatic-update settings each get a SyncPersistenceManager. These are combined with the KSN
 * persister and a licensing loader into one aggregator: its Load is queued on the eager
 * initializer, and its save command is the first step of the finish page's save chain. The root
 * navigation window lists seven pages in a fixed order, from a start page with an empty command to
 * a finish page that saves and then runs follow-up commands. Every UI-bound job executer is bound
 * to the synchronization context passed into the constructor.
 */
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.MailSender.FixedHost;
using Enterprise.Common.Services;
using Enterprise.Common.Threading;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Configuration;
using Enterprise.Configuration.DefaultValues;
using Enterprise.Configuration.Persistence;
using Enterprise.Configuration.Sections.Updates.UpdaterTask;
using Enterprise.Configuration.Validation;
using Enterprise.Containers;
using Enterprise.Installation.PostInstallationWizard.Commands;
using Enterprise.Installation.PostInstallationWizard.View;
using Enterprise.Installation.PostInstallationWizard.ViewModel;
using Enterprise.Scheduling.Remote;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using Enterprise.Ui.Mmc.Presentation.InputServices;
using Enterprise.Ui.Mmc.Presentation.Navigation.View;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Persistence;
using Enterprise.Ui.Mmc.Presentation.Presenters;
using Enterprise.Ui.Mmc.Presentation.TaskManaging;
using Enterprise.Ui.Mmc.Presentation.View;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Ui.Mmc.Implementation;
using Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel;
using PostInstallationWizard.Ui.Commands;
using PostInstallationWizard.Ui.View;
using PostInstallationWizard.Ui.ViewModel;
using Renvilia.ReactiveTests;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using Enterprise.Common.Interop.Interfaces;
using Enterprise.Configuration.Subsets;
using Enterprise.Ui.Mmc.Presentation.Navigation;
using Enterprise.Ui.Mmc.Presentation.TaskManaging;
using Ui.Mmc.Implementation.Presenters;
using Configuration.SecurityForExchange.Antivirus;
using Configuration.SecurityForExchange.Updates;
using Common.Containers;
using Common.Emailing;
using Enterprise.Common.Interop;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.UpdaterUi.Subsets;

namespace Renvilia.Containers.Piw {
    /// <summary>
    /// All wiring happens in the constructor. Once it returns, callers reach the graph only through
    /// the four public delegate properties.
    /// </summary>
    public sealed class PiwContainerDeclaration : LiteContainerBase
    {
        /// <summary>
        /// Kept only so CreateUiJobExecuter can bind each new executer to the same context the
        /// constructor received.
        /// </summary>
        private readonly ISynchronizationContext _synchronizationContext;

        /// <summary>
        /// installedFeatures feeds both the update command list and the protection page.
        /// application is used only inside eager-initializer actions. closer goes straight into the
        /// navigation window arguments.
        /// </summary>
        public PiwContainerDeclaration(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer,
            Application application, IReactiveTestsApplicationFacadeProvider reactiveTestsApplicationFacadeProvider, Features[] installedFeatures, 
            ISynchronizationContext synchronizationContext, IDialogCloser closer) 
            : base(container)
        {
            // Assigned before any registration, so CreateUiJobExecuter, which is called from later
            // lambdas, reads a context that is already set.
            _synchronizationContext = synchronizationContext;
            // Created first because most later lambdas read resources, storage, loggers and
            // services from it through the private property it fills.
            PiwCommonContainerDeclaration = new PiwCommonContainerDeclaration(container, eagerObjectsInitializer, reactiveTestsApplicationFacadeProvider, synchronizationContext);
            // The licensing infrastructure config depends on the installation path resolved
            // through the common container.
            var infrastructureConfigHolder = RegisterSingleton(() => LicensingInfrastructureConfigHolderFactory.Create(PiwCommonContainerDeclaration.InstallationPathResolver()));
            // The licensing container receives a delegate rather than the config itself, so the
            // holder is asked for InfrastructureConfig only when licensing code invokes that
            // delegate.
            var licensingContainer = new PiwLicensingContainerDeclaration(new LiteContainerSetup(container), synchronizationContext, PiwCommonContainerDeclaration, ()=>infrastructureConfigHolder().InfrastructureConfig);
            // The KSN container contributes a settings view model, its step view and a persistence
            // manager, all of which are used further down.
            var ksnContainer = new PiwKsnContainerDeclaration(container, synchronizationContext, PiwCommonContainerDeclaration);

            // Reactive events are logged by an always-logging logger that routes them into the
            // common general logger through a support-information adapter.
            var reactiveEventsProductLogger = RegisterSingleton(() => new AlwaysLoggingReactiveEventsProductLogger(new SupportInformationLoggerAdapter(PiwCommonContainerDeclaration.GeneralLogger())));
            // The navigation window logger combines the product logger above with an adapter over
            // the reactive tests event raiser, both under the component name Renvilia.Piw. It is
            // handed to the navigation window arguments near the end.
            var navigationWindowLogger = RegisterSingleton(() => new ReactiveTestsUntypedComponentLogger<NavigationWindowViewModelEvents>(reactiveEventsProductLogger(), "Renvilia.Piw", new ReactiveTestsComponentLoggerAdapter<NavigationWindowViewModelEvents>(PiwCommonContainerDeclaration.ReactiveTestsEventRiser(), "Renvilia.Piw")));
            
            #region Loading

            #region Init

            // The start page's loading phase has three states: init, success and error. Each state
            // is a view model, a view bound to it and a factory that returns that view. The init
            // state shows the localized load message.
            var loadingInitViewModel = RegisterSingleton( () => new MessageViewModel() {
                Message = PiwCommonContainerDeclaration.ResourceProvider().GetString_PostInstallationWizard_LoadMessage()
                    });
            var loadingInitView = RegisterSingleton(() => new Message() { DataContext = loadingInitViewModel() });
            // DelegatingViewFactory wraps the view delegate, so the view is resolved through its
            // registration when the factory asks for it, not at this point.
            var loadingInitFactory = RegisterSingleton(() => new DelegatingViewFactory(() => loadingInitView()));

            #endregion

            #region Success

            // The success view model comes from a factory that needs only the resource provider.
            var loadingSuccessViewModel =
                RegisterSingleton(() =>
                        WizardSuccessfullyLoadedViewModelFactory.Create(PiwCommonContainerDeclaration.ResourceProvider()));

            var loadingSuccessView = RegisterSingleton(() => new Message() { DataContext = loadingSuccessViewModel() });
            var loadingSuccessFactory = RegisterSingleton(() => new DelegatingViewFactory(() => loadingSuccessView()));

            #endregion

            #region Error

            // The error state pairs the localized load error text with the common error filter.
            var loadingErrorViewModel = RegisterSingleton(() =>
                {
                    var message = PiwCommonContainerDeclaration.ResourceProvider().GetString_PostInstallationWizard_LoadErrorMessage();
                    return new NavigationErrorViewModel(PiwCommonContainerDeclaration.ErrorFilter(), message);
                });
            // The error view binds to the view model's ErrorModel, not to the view model itself.
            var loadingErrorView = RegisterSingleton(() => new ErrorView() { DataContext = loadingErrorViewModel().ErrorModel });
            var loadingErrorFactory = RegisterSingleton(() => new DelegatingViewFactory(() => loadingErrorView()));
            #endregion

            #region Presenter

            // Pairs each of the three loading view models with the factory for its view. The same
            // three instances are also passed to StartViewModel below.
            var startPresenter = RegisterSingleton(() => new ViewPresenter(new Dictionary<object, IViewFactory>
                {
                    {loadingInitViewModel(), loadingInitFactory()},
                    {loadingSuccessViewModel(), loadingSuccessFactory()},
                    {loadingErrorViewModel(), loadingErrorFactory()}
                }));

            #endregion

            // The start page's async command is an EmptyAsyncCommand. The finish page, by
            // contrast, runs the whole save chain as its command.
            var startViewModel =
                RegisterSingleton(() =>
                        new StartViewModel(
                            new EmptyAsyncCommand(), startPresenter(),
                            loadingInitViewModel(), loadingSuccessViewModel(),loadingErrorViewModel()) );
            // An edge-step frame around an async operation page bound to the start view model. The
            // finish step uses the same two layers.
            var startStep = RegisterSingleton(() =>
                new EdgeStepControl {DataContext = new AsyncOperationPage { DataContext = startViewModel() }});
            #endregion

            #region Antivirus and Antispam Update commands

            // The remote task manager is fetched from the common service provider, and both update
            // operators share it.
            var remoteTaskManager = RegisterSingleton(() => PiwCommonContainerDeclaration.ServiceProvider().GetService<IRemoteTaskManager>());
            // Each operator targets a remote task by its name string, so antivirus and antispam
            // updating go through separate tasks.
            var remoteAntivirusUpdatingOperator = RegisterSingleton(() =>
               new RemoteTaskOperator("antivirusUpdating", remoteTaskManager()));
            var remoteAntispamUpdatingOperator = RegisterSingleton(() =>
                new RemoteTaskOperator("antispamUpdating", remoteTaskManager()));


            var antivirusUpdateCommand = RegisterSingleton(
                () => new RemoteTaskOperatorCommand(remoteAntivirusUpdatingOperator()));

            var antispamUpdateCommand = RegisterSingleton(
                () => new RemoteTaskOperatorCommand(remoteAntispamUpdatingOperator()));

           // Builds the update command list from the installed features and the two commands.
           var updateCommandListFactory =RegisterSingleton(() =>
                new UpdateCommandListFactory(installedFeatures, antivirusUpdateCommand(), antispamUpdateCommand()));

            // The command list is collapsed into one action, which the auto-updates view model
            // receives as its way to trigger base updates.
            var updateBasesAction = RegisterSingleton(() =>
                CommandToActionConverter.ConvertToAction(updateCommandListFactory().CreateCommandList()));

            // The auto-updates view model is shared by the protection page, its persister, the
            // save chain and the public AntispamAndAntivirusAutoUpdates property. Default
            // schedules for both updaters are built from the subset type manager when it is
            // created.
            var autoUpdatesViewModel = RegisterSingleton(() =>
                new AntispamAndAntivirusAutoUpdatesViewModel(updateBasesAction())
                {
                    DefaultAntispamUpdateSchedule =
                        new AntispamUpdaterDefaultScheduleBuilder(PiwCommonContainerDeclaration.SubsetTypeManager()).Build(),
                    DefaultAntivirusUpdateSchedule =
                        new AntivirusUpdaterDefaultScheduleBuilder(PiwCommonContainerDeclaration.SubsetTypeManager()).Build()
                });

            // Persists the auto-updates PersistedProperties through remote storage, with the
            // subset type manager in two argument positions and the common status notifier. The
            // three other settings persisters below (proxy, email, protection) follow the same
            // shape.
            var autoUpdatesPersistenceManager = RegisterSingleton(() =>
            {
                var viewModel = autoUpdatesViewModel();
                return new SyncPersistenceManager(
                    synchronizationContext,
                    PiwCommonContainerDeclaration.SubsetTypeManager(),
                    PiwCommonContainerDeclaration.SubsetTypeManager(),
                    PiwCommonContainerDeclaration.RemoteStorage(),
                    PiwCommonContainerDeclaration.SubsetStatusNotifier(),
                    viewModel,
                    autoUpdatesViewModel().PersistedProperties.ToArray());
            });
            #endregion

            #region Proxy step

            //Active Directory client
            var adObjectPicker = RegisterSingleton(() => new AdObjectPicker());

            // This user name picker, backed by the AD object picker, is shared by the proxy
            // settings and the email sending settings.
            var userNameRequester =
                RegisterSingleton(() => new ActiveDirectoryUserNamePicker(adObjectPicker()));

            // The proxy settings view model reads subset types and asks for user names through the
            // shared picker.
            var proxySettingsViewModel = RegisterSingleton(() =>
             new KsnAwareProxySettingViewModel(
                                    PiwCommonContainerDeclaration.SubsetTypeManager(),
                                    userNameRequester()));

            var proxySettingsPersistenceManager = RegisterSingleton(() =>
            {
                var viewModel = proxySettingsViewModel();
                return new SyncPersistenceManager(
                    synchronizationContext,
                    PiwCommonContainerDeclaration.SubsetTypeManager(),
                    PiwCommonContainerDeclaration.SubsetTypeManager(),
                    PiwCommonContainerDeclaration.RemoteStorage(),
                    PiwCommonContainerDeclaration.SubsetStatusNotifier(),
                    viewModel,
                    proxySettingsViewModel().PersistedProperties.ToArray());
            });

            // The updater page view model wraps the proxy settings view model. Its ProxySettings
            // is what the proxy step view binds to, and it is the key of the fifth wizard page.
            var updaterViewModel =
                RegisterSingleton(
                    () => new KsnAwareUpdaterPageViewModel(proxySettingsViewModel(), PiwCommonContainerDeclaration.ResourceProvider()));

            // An intermediate step made of the localized proxy settings title and a
            // ProxyParameters view.
            var proxySettingsStepViewModel = RegisterSingleton(() =>
                            new IntermediateStepViewModel(
                    PiwCommonContainerDeclaration.ResourceProvider().GetString_PostInstallationWizard_ProxySettingsTitle(),
                    new ProxyParameters { DataContext = updaterViewModel().ProxySettings }));
            // Outer control for the proxy page, bound to the step view model. The notifications
            // and protection pages use the same two-level pattern.
            var updaterStep = RegisterSingleton(() =>
                new IntermediateControl
                {
                    DataContext = proxySettingsStepViewModel()
                });

            #endregion

            #region Email sending step

            // The Exchange web service tester comes from the service provider.
            var exchangeWebServiceTester =
                RegisterSingleton(()=>PiwCommonContainerDeclaration.ServiceProvider().GetService<IExchangeWebServiceTester>());
            // Reports through the user notifier and runs work through the trackable async
            // operation performer.
            var remoteOperationTester = RegisterSingleton(() =>
                new RemoteOperationTester(PiwCommonContainerDeclaration.UserNotifier(), PiwCommonContainerDeclaration.TrackableAsyncOperationPerformer()));
            // Combines the web service tester, the remote operation tester and localized strings
            // into one settings tester.
            var exchangeWebServiceSettingsTester = RegisterSingleton(() =>
                new ExchangeWebServiceSettingsTester(exchangeWebServiceTester(),
                    remoteOperationTester(),
                    PiwCommonContainerDeclaration.ResourceProvider()));
            // The email sending settings use the shared user name picker and the settings tester.
            // They are persisted on their own and are also wrapped by the notifications page view
            // model.
            var emailSendingSettings = RegisterSingleton(() =>
                new EmailSendingSettingsViewModel(
                    userNameRequester(),
                    PiwCommonContainerDeclaration.SubsetTypeManager(),
                    exchangeWebServiceSettingsTester()));
            var emailSendingSettingsPersister = RegisterSingleton(() =>
            {
                var viewModel = emailSendingSettings();
                return new SyncPersistenceManager(
                    synchronizationContext,
                    PiwCommonContainerDeclaration.SubsetTypeManager(),
                    PiwCommonContainerDeclaration.SubsetTypeManager(),
                                    PiwCommonContainerDeclaration.RemoteStorage(),
                                    PiwCommonContainerDeclaration.SubsetStatusNotifier(),
                    viewModel,
                    emailSendingSettings().PersistedProperties.ToArray());
            });
            // The notifications page view model wraps the email sending settings and is the key of
            // the sixth wizard page. Persistence for it goes through
            // emailSendingSettingsPersister.
            var notificationsViewModel = RegisterSingleton(() => new NotificationsViewModel(
                emailSendingSettings(),
                PiwCommonContainerDeclaration.SubsetTypeManager()));
            var notificationsStepViewModel = RegisterSingleton(() =>
                            new IntermediateStepViewModel(
                    PiwCommonContainerDeclaration.ResourceProvider().GetString_PostInstallationWizard_NotificationsSettingsTitle(),
                    new NotificationSettings
                    {
                        DataContext = notificationsViewModel()
                    }));
            var notificationsStep = RegisterSingleton(() =>
                new IntermediateControl
                {
                    DataContext = notificationsStepViewModel()
                });
            #endregion

            #region protection step

            // The protection view model receives an array copy of the installed features and the
            // shared auto-updates view model.
            var protectionViewModel = RegisterSingleton(() => new ProtectionViewModel(
                       installedFeatures.ToArray(), autoUpdatesViewModel()));

            var protectionStepViewModel = RegisterSingleton(() =>
                            new IntermediateStepViewModel(
                    PiwCommonContainerDeclaration.ResourceProvider().GetString_PostInstallationWizard_ProtectionSettingsTitle(),
                    new ProtectionSettings
                    {
                        DataContext = protectionViewModel()
                    }));

            var protectionStep = RegisterSingleton(() =>
                new IntermediateControl
                {
                    DataContext = protectionStepViewModel()
                });

            // Passed to the save command alongside a UI executer. It runs jobs through a queue
            // with LastOnce cleanup and logs errors to an EmptyComponentLogger.
            var saveExecuter = RegisterSingleton(()=>new ErrorLoggingJobExecuter(
                new JobExecuteQueue(JobExecuterCleanupBehaviour.LastOnce), 
                new EmptyComponentLogger()));

            // The protection settings take their property list from GetPersistedProperies.
            var protectionSettingsPersistenceManager = RegisterSingleton(() =>
            {
                var viewModel = protectionViewModel();
                return new SyncPersistenceManager(
                    synchronizationContext,
                    PiwCommonContainerDeclaration.SubsetTypeManager(),
                    PiwCommonContainerDeclaration.SubsetTypeManager(),
                    PiwCommonContainerDeclaration.RemoteStorage(),
                    PiwCommonContainerDeclaration.SubsetStatusNotifier(),
                    viewModel, 
                    protectionViewModel().GetPersistedProperies.ToArray());
            });
            #endregion

            // Combines the four settings persisters with the KSN persister and a load-only wrapper
            // around the licensing data loader. Licensing is therefore read by Load, while its
            // saving happens through licensingContainer.Save in the save chain.
            var persistenceManager = RegisterSingleton(() =>
                new PersistenceManagerAggregator(
                    true,
                    proxySettingsPersistenceManager(),
                    emailSendingSettingsPersister(),
                    protectionSettingsPersistenceManager(),
                    autoUpdatesPersistenceManager(),
                    ksnContainer.KsnSettingsViewModelsPersistenceManager(),
                    licensingContainer.LicensingDataLoader().ConvertToLoadOnlyPersistenceManager()));
            // Loading is queued on the eager initializer rather than run inside the constructor.
            eagerObjectsInitializer.Add(() => persistenceManager().Load());

            // Provides the save command that is the first step of the save chain. It gets its own
            // UI job executer from CreateUiJobExecuter.
            var persistenceManagerCommands =
                RegisterSingleton(() => new PersistenceManagerCommands(persistenceManager(), CreateUiJobExecuter()));

            #region Finish

            #region Save success view

            // The finish message view model is also passed to RunAdminConsoleCommand in the save
            // chain, not only to the saving presenter.
            var savingSuccessViewModel = RegisterSingleton(() => new FinishMessageViewModel
            {
                Message = PiwCommonContainerDeclaration.ResourceProvider().GetString_PostInstallationWizard_SaveWelcomeMessage()
                    });

            #endregion

            // Writes a default root pane configuration to local storage, as one step of the save
            // chain.
            var createDefaultRootPaneConfigurationCommand = RegisterSingleton(() => new CreateDefaultRootPaneConfigurationCommand(PiwCommonContainerDeclaration.LocalStorage()));

            // The save chain runs asynchronously with a fresh UI job executer and the save
            // executer. Its steps are listed in this order: persist all settings (wrapped to be
            // always executable), save licensing, run updates if the auto-updates page enabled
            // them, create the default root pane configuration, then run the admin console.
            var asyncSaveCommand = RegisterSingleton(() =>
                new AsyncCommandExecuter(
                    CreateUiJobExecuter(),
                    new AggregateCommand(
                        new AlwaysExecutableCommand(persistenceManagerCommands().SaveCommand),
                        new CommandSkeleton(licensingContainer.Save),
                        autoUpdatesViewModel().RunUpdatesIfEnabled,
                        createDefaultRootPaneConfigurationCommand(),
                        new RunAdminConsoleCommand(savingSuccessViewModel())),
                        saveExecuter()));

            #region Init

            // The saving states mirror the loading states: an init message, a finish message on
            // success and a navigation error view on failure.
            var savingInitViewModel = RegisterSingleton( () => new MessageViewModel
            {
                Message = PiwCommonContainerDeclaration.ResourceProvider().GetString_PostInstallationWizard_SaveMessage()
                    });
            var savingInitView = RegisterSingleton(() => new Message { DataContext = savingInitViewModel() });

            #endregion

            #region Success

            var savingSuccessView = RegisterSingleton(() => new FinishMessage { DataContext = savingSuccessViewModel() });

            #endregion

            #region Error

            // The error state uses the localized save error text with the same error filter as
            // loading.
            var savingErrorViewModel = RegisterSingleton(() =>
            {
                var message = PiwCommonContainerDeclaration.ResourceProvider().GetString_PostInstallationWizard_SaveErrorMessage();
                return new NavigationErrorViewModel(PiwCommonContainerDeclaration.ErrorFilter(), message);
            });
            var savingErrorView = RegisterSingleton(() => new ErrorView { DataContext = savingErrorViewModel().ErrorModel });

            #endregion

            // Factories for the three saving views. Each lambda captures its view delegate, so
            // these come after the view registrations.
            var savingInitFactory = RegisterSingleton(() => new DelegatingViewFactory(() => savingInitView()));
            var savingSuccessFactory = RegisterSingleton(() => new DelegatingViewFactory(() => savingSuccessView()));
            var savingErrorFactory = RegisterSingleton(() => new DelegatingViewFactory(() => savingErrorView()));

            #region Presenter

            // Same mapping scheme as the start presenter, keyed by the saving view model instances
            // that are also given to FinishViewModel.
            var finishPresenter = RegisterSingleton(() =>
                new ViewPresenter(new Dictionary<object, IViewFactory>
                {
                    {savingInitViewModel(), savingInitFactory()},
                    {savingSuccessViewModel(), savingSuccessFactory()},
                    {savingErrorViewModel(), savingErrorFactory()}
                }));

            #endregion

            // Unlike the start page, this page's command is the full asynchronous save chain.
            var finishViewModel = RegisterSingleton(()=>
                new FinishViewModel(asyncSaveCommand(), finishPresenter(),
                    savingInitViewModel(),savingSuccessViewModel(),savingErrorViewModel()) );
            var finishStep = RegisterSingleton(() =>
                new EdgeStepControl {DataContext = new AsyncOperationPage {DataContext = finishViewModel()}});

            #endregion

            #region Help Presenter

            // The online help presenter is built for the UI culture, wrapped by HelpPresenter and
            // finally handed to the window through HelpExecuter.
            var postInstallationHelpPresenter = RegisterSingleton(() => OnlineHelpPresenterFactory.CreateOnlineHelpPresenter(
                    PiwCommonContainerDeclaration.UiCulture(),
                    PiwCommonContainerDeclaration.ResourceProvider()));

            var helpPresenter = RegisterSingleton(() => new HelpPresenter(
                    postInstallationHelpPresenter(), PiwCommonContainerDeclaration.ResourceProvider()));

            #endregion

            // Seven pages in a fixed order: start, licensing, protection, KSN, proxy,
            // notifications, finish. Each descriptor pairs a view model instance with a delegate
            // that resolves its view. Closing the window asks the localized closing question
            // through the confirmation requester.
            RootWindowViewModel = RegisterSingleton(() => new NavigationWindowViewModelWithCancelConfirmation(
                new NavigationWindowViewModelArguments(
                    PiwCommonContainerDeclaration.UserNotifier(),
                    closer,
                    new[]
                    {
                        new WizardPageDescriptor(startViewModel(), () => startStep()),
                        new WizardPageDescriptor(licensingContainer.LicensingSettingsViewModel(), () => licensingContainer.LicensingStepView()),
                        new WizardPageDescriptor(protectionViewModel(), () => protectionStep()),
                        new WizardPageDescriptor(ksnContainer.KsnSettingsViewModel(), () => ksnContainer.KsnSettingsStep()),
                        new WizardPageDescriptor(updaterViewModel(), () => updaterStep()),
                        new WizardPageDescriptor(notificationsViewModel(), () => notificationsStep()),
                        new WizardPageDescriptor(finishViewModel(), () => finishStep())
                    },
                    new HelpExecuter(helpPresenter()),
                    PiwCommonContainerDeclaration.ResourceProvider(),
                    navigationWindowLogger()),
                PiwCommonContainerDeclaration.ResourceProvider().GetString_PostInstallationWizard_ClosingQuestion(),
                PiwCommonContainerDeclaration.ConfirmationRequester()));

            #region Merge resources

            // Both style dictionaries are merged into the application resources by
            // eager-initializer actions, not at this point.
            eagerObjectsInitializer.Add(() =>
                    application.Resources.MergedDictionaries.Add(new ResourceDictionary
                    {
                        Source = new Uri("pack://application:,,,/Enterprise.Ui.Mmc.Presentation;component/Styles/AllStyles.xaml")
                    }));
            eagerObjectsInitializer.Add(() =>
                    application.Resources.MergedDictionaries.Add(new ResourceDictionary
                    {
                        Source = new Uri("pack://application:,,,/Installation.PostInstallationWizard;component/Themes/Generic.xaml")
                    }));

            #endregion

            // The licensing operator and the auto-updates view model are published as the same
            // delegates the registrations returned.
            LicensingOperator = licensingContainer.LicensingOperator;
            AntispamAndAntivirusAutoUpdates = autoUpdatesViewModel;

            // Returns the synchronization context passed to the constructor.
            SynchronizationContext = ()=>synchronizationContext;

            // Loads an optional reactive tests container by its type name, giving it the same
            // content manager, the eager initializer and this declaration. It runs after every
            // public property has been assigned.
            OptionalContainerLoader.Load(@"Renvilia.Containers.ReactiveTests.Optional.Piw.PiwReactiveTestsContainer", container, eagerObjectsInitializer, this);
        }

        /// <summary>
        /// Returns a new executer on every call, each bound to the stored synchronization context,
        /// so PersistenceManagerCommands and the save command each get their own.
        /// </summary>
        private JobExecuterWithSynchronizationContext CreateUiJobExecuter() {
            return new JobExecuterWithSynchronizationContext(_synchronizationContext);
        }

        public Func<NavigationWindowViewModelWithCancelConfirmation> RootWindowViewModel { get; private set; }

        public Func<Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel.LicensingUiServices> LicensingOperator { get; private set; }

        public Func<AntispamAndAntivirusAutoUpdatesViewModel> AntispamAndAntivirusAutoUpdates { get; private set; }
        public Func<ISynchronizationContext> SynchronizationContext { get; private set; }

        /// <summary>
        /// Set at the start of the constructor. Later registration lambdas read it whenever they
        /// run.
        /// </summary>
        private PiwCommonContainerDeclaration PiwCommonContainerDeclaration { get; set; }
    }
}
