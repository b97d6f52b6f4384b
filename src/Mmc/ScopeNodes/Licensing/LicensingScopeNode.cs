/*
 * Builds the MMC scope node for licensing and the result pane container behind it. The outer node
 * sets up its caption, Refresh verb, image and help topic, and keeps the context, provider factory
 * and profile name. CreateScopeNodeResultPaneDescriptor hands those to a new nested
 * ResultPaneContainer. That container registers the pane's pieces in the lite container: the
 * add-license wizard presenter, the shared licensing container, the pane trigger, the view, view
 * models with batching persistence, and a status persistence manager. Most of them reach each
 * other through lambdas that read fields at call time, so registration order does not have to
 * follow dependency order.
 */
namespace Renvilia.Containers.Mmc.ScopeNodes.Licensing
{
    using System;
    using System.Linq.Expressions;
    using Common.Containers;
    using Configuration;
    using Configuration.SecurityForExchange.ExchangeServer;
    using Configuration.SecurityForExchange.Profiles;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Common.Licensing;
    using Enterprise.Common.Localizing;
    using Enterprise.Common.Logging;
    using Enterprise.Common.Threading;
    using Enterprise.Configuration;
    using Enterprise.Configuration.UpdateNotifications;
    using Enterprise.Ui.Mmc;
    using Enterprise.Ui.Mmc.InputServices;
    using Enterprise.Ui.Mmc.Presentation.Containers;
    using Enterprise.Ui.Mmc.Presentation.Controls;
    using Enterprise.Ui.Mmc.Presentation.Dialogs;
    using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
    using Enterprise.Ui.Mmc.Presentation.Logging;
    using Enterprise.Ui.Mmc.Presentation.Navigation;
    using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;
    using Enterprise.Ui.Mmc.Presentation.ResultPane;
    using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
    using Ui.Mmc.Implementation.Nodes.Licensing.View;
    using Ui.Mmc.Implementation.Nodes.Licensing.ViewModel;
    using Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel;
    using Configuration.SecurityForExchange;
    using Enterprise.Configuration.Subsets.Licensing;
    using Microsoft.ManagementConsole;
    using System.Windows;

    /// <summary>
    /// Scope node whose result pane is rebuilt from stored constructor arguments each time
    /// CreateScopeNodeResultPaneDescriptor runs.
    /// </summary>
    internal sealed class LicensingScopeNode : ProductScopeNodeBase
    {
        /// <summary>
        /// Passing true to the base constructor is the only configuration the node adds there;
        /// everything else is set on the node's own properties below.
        /// </summary>
        public LicensingScopeNode(MmcConsoleContainer consoleContainerDeclaration,
            IConfigurableBoundScopeNodeContext scopeNodeContext,
            Func<ILicensingProvider> baseLicensingProvider,
            ProfileCentralizationState profileCentralizationState,
            string profileName = "")
            : base(consoleContainerDeclaration, true)
        {
            _scopeNodeContext = scopeNodeContext;
            _baseLicensingProvider = baseLicensingProvider;
            _profileName = profileName;
            // The caption is the same localized subsystem name that the result pane uses as its
            // header.
            DisplayName = consoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke().GetString_Licensing_SubsystemName();
            // Refresh is the only standard verb enabled, so the console offers no other built-in
            // actions on this node.
            EnabledStandardVerbs = StandardVerbs.Refresh;
            // Both image indexes get one value chosen by the centralization state: Enabled gives
            // 25 and any other state gives 15, so the icon does not change when the node is
            // selected.
            ImageIndex = SelectedImageIndex = profileCentralizationState == ProfileCentralizationState.Enabled ? 25 : 15;
            HelpTopicId = "LicensingNode_General";
        }

        protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(
            IMmcControlHost mmcControlHost,
            ILiteContainerContentManager container,
            IEagerObjectsInitializer objectsInitializer)
        {
            // GetType().Name passes the runtime class name, here "LicensingScopeNode", as the
            // scope node name used by the base declaration and the optional container.
            var resultPane = new ResultPaneContainer(
                container,
                objectsInitializer,
                new ContextBoundScopeNodeParameters(mmcControlHost, ConsoleContainerDeclaration, _scopeNodeContext),
                _scopeNodeContext,
                _baseLicensingProvider,
                GetType().Name,
                _profileName);

            // The descriptor pairs the container's Refresh with the container itself, so a refresh
            // from the descriptor raises the same subset notifications as a console refresh.
            return new ScopeNodeResultPaneDescriptor(resultPane.Refresh, resultPane);
        }

        /// <summary>
        /// Kept only so that each call to CreateScopeNodeResultPaneDescriptor can build a fresh
        /// container with the same inputs.
        /// </summary>
        private readonly Func<ILicensingProvider> _baseLicensingProvider;
        private readonly IConfigurableBoundScopeNodeContext _scopeNodeContext;
        private readonly string _profileName;

        /// <summary>
        /// Holds every registration for one result pane; its fields are filled in the constructor
        /// and mostly read back later through deferred lambdas.
        /// </summary>
        private sealed class ResultPaneContainer : ResultPaneContainerDeclarationBase
        {
            public ResultPaneContainer(
                ILiteContainerContentManager container,
                IEagerObjectsInitializer eagerObjectsInitializer,
                ContextBoundScopeNodeParameters parameters,
                IConfigurableBoundScopeNodeContext scopeNodeContext,
                Func<ILicensingProvider> baseLicensingProvider,
                string scopeNodeName,
                string profileName)
                : base(scopeNodeName)
            {
                _parameters = parameters;
                _consoleContainer = parameters.ConsoleContainerDeclaration;
                _baseLicensingProvider = baseLicensingProvider;

                var resourceProvider = _consoleContainer.CommonContainer.ResourceProvider;

                // The lambdas for the pane, the trigger and the settings capture this, so they
                // read _licensingPane and _paneContentTrigger when invoked, even though those
                // fields are assigned further down.
                _commonContainerDeclaration = new ResultPaneCommonProfilesAwareContainerDeclaration(
                    container,
                    eagerObjectsInitializer,
                    parameters,
                    () => _licensingPane.Invoke(),
                    () => _paneContentTrigger.Invoke(),
                    () => ResultPaneSettings.CreateWithHeader(resourceProvider.Invoke().GetString_Licensing_SubsystemName(), false),
                    scopeNodeName,
                    false);

                // Registered first because the shared licensing container, the UI services and the
                // optional container all receive this presenter factory.
                _addLicenseWizardPresenter = container.RegisterSingleton(
                    CreateAddLicenseWizardPresenter);

                // The status loader lambda uses _subscriptionLicensingViewModel, which is only
                // assigned at the registration below; it works because the lambda reads the field
                // when the loader is built, not now.
                _licensingCommon = new LicensingNodeCommonContainer(
                    container,
                    CreateBaseLicenseUiServices,
                    resourceProvider,
                    () => _consoleContainer.UiJobExecuter.Invoke(),
                    baseLicensingProvider,
                    NotifyLicenseUpdated,
                    () => new LicenseStatusLoader(baseLicensingProvider.Invoke(), _consoleContainer.UiJobExecuter.Invoke(), _subscriptionLicensingViewModel.Invoke()).ConvertToLoadOnlyPersistenceManager());

                // The trigger comes from the common declaration itself, which in turn receives it
                // back through the lambda passed at its construction.
                _paneContentTrigger = container.RegisterSingleton(
                    () => _commonContainerDeclaration.CreateFancyContentPaneTrigger());

                // Each call creates a new LicensingPane bound to the singleton pane view model, so
                // repeated views share one data context.
                _licensingPane = () => new LicensingPane
                {
                    DataContext = _licensingPaneViewModel.Invoke()
                };

                // This combined view model is built from the base licenses view model and the
                // subscription view model, and the pane view model below consumes it.
                var allLicensesWithSubscriptionViewModel = container.RegisterSingleton(
                    CreateAllLicensesWithSubscriptionViewModel);

                // The first argument gives the registration an accessor to the very field it is
                // assigning.
                _subscriptionLicensingViewModel = _commonContainerDeclaration.RegisterSingletonWithBatchingPersistenceManager(
                    () => _subscriptionLicensingViewModel,
                    _ => new SubscriptionLicensingViewModel(
                        NotifyLicenseUpdated,
                        _licensingCommon.BaseLicensesUiServices.Invoke(),
                        _consoleContainer.ProductUserRoles.Invoke(),
                        parameters.ConsoleContainerDeclaration.RootNode.Invoke().ProfileListScopeNode.Invoke(),
                        _commonContainerDeclaration.ProfileCentralizationViewModel.Invoke(),
                        parameters.MmcControlHost,
                        resourceProvider.Invoke()),
                    (configurer, item) =>
                    {
                        // The activation ticket refresh status is persisted here, and Refresh
                        // raises the matching IActivationTicketRefreshStatusSubset update so this
                        // property reloads.
                        configurer.AddPersistedProperty(() => item.ActivationTicketRefreshStatusSubset, true);
                    });

                _licensingPaneViewModel = _commonContainerDeclaration.RegisterSingletonWithBatchingPersistenceManager(
                    () => _licensingPaneViewModel,
                    _ => new LicensingPaneViewModel(
                        allLicensesWithSubscriptionViewModel.Invoke(),
                        _commonContainerDeclaration.ProfileCentralizationViewModel.Invoke(),
                        new ExchangeMailboxCountProvider(resourceProvider.Invoke()),
                        resourceProvider.Invoke(),
                        profileName),
                    (configurer, item) =>
                    {
                        // Six properties are persisted together through the batching manager,
                        // among them the centralization subset, mailbox counts, profiles and
                        // server installations.
                        configurer
                            .AddPersistedProperty(() => item.ProfileCentralizationSubset, true)
                            .AddPersistedProperty(() => item.DeploymentInformation, true)
                            .AddPersistedProperty(() => item.MailboxCountList, true)
                            .AddPersistedProperty(() => item.ProfilesList, true)
                            .AddPersistedProperty(() => item.MailboxCountSubset, true)
                            .AddPersistedProperty(() => item.ServerProductInstallationList, true);
                    });

                // Registers the status loader from the shared container, which
                // ConvertToLoadOnlyPersistenceManager turned into a persistence manager, next to
                // the batching managers.
                _licensingStatusFetchingPersistenceManager = _commonContainerDeclaration.RegisterCustomPersistenceManager(
                    () => _licensingStatusFetchingPersistenceManager,
                    () => _licensingCommon.StatusLoader.Invoke());

                // Deferred to eager initialization so that the handlers attach only when the
                // initializer runs. After that, Refresh runs both when the host refreshes and when
                // it is shown.
                eagerObjectsInitializer.Add(() =>
                {
                    parameters.MmcControlHost.SubscribeOnRefreshing(Refresh);
                    parameters.MmcControlHost.Showing += Enterprise.Common.Weak.Action(Refresh);
                });
                // The optional container is located by type name and receives the container,
                // initializer, context name and the shared services it may register against.
                Common.Containers.OptionalContainerLoader.Load(
                    "Renvilia.Containers.ReactiveTests.Optional.Mmc.LicensingNodeOptionalContainer",
                    container,
                    eagerObjectsInitializer,
                    scopeNodeContext.ContextName,
                    _consoleContainer,
                    _licensingCommon.BaseLicensesUiServices,
                    _addLicenseWizardPresenter,
                    _parameters.ConsoleContainerDeclaration.UiJobExecuter,
                    _parameters.ConsoleContainerDeclaration.CommonCommandExecuter);

                // Resolves the result pane control only when the pane is requested.
                ResultPane = () => _commonContainerDeclaration.ResultPaneControl.Invoke();
            }

            /// <summary>
            /// Raises update events for the licensing data subset and then for the activation
            /// ticket refresh status subset, so both the license list and the persisted ticket
            /// status are marked changed.
            /// </summary>
            public void Refresh()
            {
                _parameters.ConsoleContainerDeclaration.SubsetStatusNotifier.Invoke()
                    .RaiseSubsetUpdatedEvent(typeof(ILicensingDataSubset));

                _parameters.ConsoleContainerDeclaration.SubsetStatusNotifier.Invoke()
                    .RaiseSubsetUpdatedEvent(typeof(IActivationTicketRefreshStatusSubset));
            }

            /// <summary>
            /// Factory handed to LicensingNodeCommonContainer, which provides the two question
            /// texts. It returns the subscription-aware subclass, and the dialog presenter reaches
            /// it wrapped in SilentableOpenFileDialogAdapter.
            /// </summary>
            private LicensingUiServices CreateBaseLicenseUiServices(Func<string> deleteActiveBaseLicenseQuestion, Func<string> deleteAdditionalBaseLicenseQuestion)
            {
                return new LicensingWithSubscriptionUiServices(
                    new SilentableOpenFileDialogAdapter(_consoleContainer.DialogPresenter.Invoke()),
                    _consoleContainer.TrackableAsyncOperationPerformer.Invoke(),
                    _consoleContainer.UserNotifier.Invoke(),
                    _parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke(),
                    _baseLicensingProvider.Invoke(),
                    _consoleContainer.ConfirmationRequester.Invoke(),
                    deleteActiveBaseLicenseQuestion,
                    deleteAdditionalBaseLicenseQuestion,
                    _addLicenseWizardPresenter.Invoke());
            }

            /// <summary>
            /// Combines the base license view model from the shared container with the subscription
            /// view model into one singleton for the pane.
            /// </summary>
            private AllLicensesWithSubscriptionViewModel CreateAllLicensesWithSubscriptionViewModel()
            {
                return new AllLicensesWithSubscriptionViewModel(
                    _licensingCommon.BaseLicensesViewModel.Invoke(),
                    _subscriptionLicensingViewModel.Invoke());
            }

            /// <summary>
            /// Each presenter gets a new queue from CreateMaximumOneElementQueue and builds view
            /// models through CreateAddLicenseViewModel; the caption is resolved once, when the
            /// presenter is created.
            /// </summary>
            private AddDataWizardPresenter<LicenseWizardViewModel> CreateAddLicenseWizardPresenter()
            {
                return new AddDataWizardPresenter<LicenseWizardViewModel>(
                    CreateAddLicenseViewModel,
                    BlockingQueue<NavigationWindowViewModel>.CreateMaximumOneElementQueue(),
                    _parameters.ConsoleContainerDeclaration.DialogPresenter.Invoke(),
                    () => new AddLicenseWizardView(),
                    _parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke().GetString_Licensing_AddKeyCaption());
            }

            /// <summary>
            /// The closer and the wizard view model come from the presenter, and closing triggers a
            /// confirmation with the localized closing question.
            /// </summary>
            private NavigationWindowViewModel CreateAddLicenseViewModel(LicenseWizardViewModel wizardViewModel, IDialogCloser closer)
            {
                var viewModel = new NavigationWindowViewModelWithCancelConfirmation(
                    new NavigationWindowViewModelArguments(
                        _consoleContainer.UserNotifier.Invoke(),
                        closer,
                        CreatePageFactories(wizardViewModel),
                        _consoleContainer.HelpExecuter.Invoke(),
                        _parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke()),
                    _parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke().GetString_Licensing_Wizard_ClosingQuestion(),
                    _consoleContainer.ConfirmationRequester.Invoke());

                // The wizard starts on its first page, the add page, before the presenter gets the
                // view model.
                viewModel.MoveToFirstPage();
                return viewModel;
            }

            /// <summary>
            /// All three page view models share the one wizardViewModel, so data entered on the add
            /// page is visible to the load and result pages.
            /// </summary>
            private WizardPageDescriptor[] CreatePageFactories(LicenseWizardViewModel wizardViewModel)
            {
                var licenseAddViewModel = new LicenseAddViewModel(
                    wizardViewModel,
                    _licensingCommon.BaseLicensesUiServices.Invoke(),
                    _parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke(),
                    _parameters.ConsoleContainerDeclaration.HelpPresenter.Invoke());

                var licenseLoadViewModel = new LicenseLoadViewModel(
                        wizardViewModel,
                        _parameters.ConsoleContainerDeclaration.CommonCommandExecuter.Invoke(),
                        _parameters.ConsoleContainerDeclaration.UiJobExecuter.Invoke(),
                        _baseLicensingProvider.Invoke(),
                        _parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke());

                var licenseActivationKeyResultViewModel =
                    new LicenseResultViewModel(
                        _parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke(),
                        wizardViewModel);

                // Array order is add, load, result, and each view is created lazily but binds to
                // the view model built once per call.
                return new[]
                {
                    new WizardPageDescriptor(
                        licenseAddViewModel,
                        () => new LicenseAddView
                        {
                            DataContext = licenseAddViewModel
                        }),
                    new WizardPageDescriptor(
                        licenseLoadViewModel,
                        () => new LicenseLoadView
                        {
                            DataContext = licenseLoadViewModel
                        }),
                    new WizardPageDescriptor(
                        licenseActivationKeyResultViewModel,
                        () => new LicenseResultPane
                        {
                            DataContext = licenseActivationKeyResultViewModel
                        }),
                };
            }

            /// <summary>
            /// Used as the license-updated callback by both the shared container and the
            /// subscription view model, so changes from either path log the same LicenseImported
            /// event.
            /// </summary>
            private void NotifyLicenseUpdated()
            {
                _consoleContainer.CreateReactiveTestsComponentLogger<LicensingEvents>().
                    Write(LicensingEvents.LicenseImported);
            }

            /// <summary>
            /// Assigned from a registration that also receives a reader of this field, and read
            /// lazily by the status loader lambda and CreateAllLicensesWithSubscriptionViewModel.
            /// </summary>
            private readonly Func<SubscriptionLicensingViewModel> _subscriptionLicensingViewModel;

            private readonly Func<ILicensingProvider> _baseLicensingProvider;
            private readonly ResultPaneCommonProfilesAwareContainerDeclaration _commonContainerDeclaration;
            private readonly MmcConsoleContainer _consoleContainer;
            private readonly Func<LicensingPane> _licensingPane;
            private readonly Func<LicensingPaneViewModel> _licensingPaneViewModel;
            /// <summary>
            /// Holds the accessor returned for the custom status persistence manager registration.
            /// </summary>
            private readonly Func<IPersistenceManager> _licensingStatusFetchingPersistenceManager;
            private readonly Func<ContentPanePresenter> _paneContentTrigger;
            private readonly ContextBoundScopeNodeParameters _parameters;

            /// <summary>
            /// Supplies the base license UI services, view model and status loader, and is shared
            /// by the wizard pages and the optional container.
            /// </summary>
            private readonly LicensingNodeCommonContainer _licensingCommon;
            private readonly Func<AddDataWizardPresenter<LicenseWizardViewModel>> _addLicenseWizardPresenter;
        }
    }
}
