/*
 * Builds the update node of an MMC console and, when its result pane is requested, the private
 * container declaration that wires that pane together. The node's constructor sets display name,
 * icon and help topic. CreateScopeNodeResultPaneDescriptor then builds a ResultPaneContainer,
 * whose constructor registers factories for the pane, its view models, three remote task
 * operators, two console actions and an action-to-component binder. Most of these are stored as
 * Func fields that read one another lazily through lambdas, so a field may be referenced before it
 * is assigned as long as nothing runs the lambda until construction ends. Each task operator's
 * status is restored from storage during eager initialization and pushed back into that operator.
 */
using System;
using System.Windows;
using Enterprise.Common.Interop;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Localizing;
using Enterprise.Common.Ui;
using Enterprise.Configuration.Validation;
using Enterprise.Scheduling.Remote;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.MmcActions;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
using Enterprise.Ui.Mmc.Presentation.ScopeNode;
using Enterprise.Ui.Mmc.Presentation.TaskManaging;
using Renvilia.Containers.Mmc.ScopeNodes.Base;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Configuration.SecurityForExchange.Profiles;
using Ui.Mmc.Implementation.Nodes.Updater.View;
using Ui.Mmc.Implementation.Nodes.Updater.ViewModel;
using Ui.Mmc.Implementation.ViewModel.Features;
using AntispamUpdaterViewModel = Ui.Mmc.Implementation.Nodes.Updater.ViewModel.AntispamUpdaterViewModel;

namespace Renvilia.Containers.Mmc.ScopeNodes.Update
{
    using Configuration.SecurityForExchange;
    using Enterprise.Ui.Mmc.Presentation.ScopeNode.Declaration;

    public sealed class UpdateScopeNode : ProductScopeNodeBase
    {
        /// <summary>
        /// Kept so the result pane container can be built from it later; it is also the source of
        /// the remote task manager for every task operator below.
        /// </summary>
        private readonly IConfigurableBoundScopeNodeContext _scopeNodeContext;

        public UpdateScopeNode(MmcConsoleContainer consoleContainerDeclaration,
			IConfigurableBoundScopeNodeContext scopeNodeContext,
            ProfileCentralizationState profileCentralizationState)
			: base(consoleContainerDeclaration, true)
		{
			_scopeNodeContext = scopeNodeContext;
			// The same localized subsystem name is reused as the result pane header in
			// ResultPaneContainer.
			DisplayName = consoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_Update_SubsystemName();
		    var isCentralizating = profileCentralizationState ==
		                           ProfileCentralizationState.IsCentralizating;
		    // Icon and selected icon always match: 24 while the profile state is IsCentralizating,
		    // 10 for any other state.
		    ImageIndex = SelectedImageIndex = isCentralizating ? 24 : 10;
		    HelpTopicId = "UpdatesNode_General";
        }

	    /// <summary>
	    /// Passes the control host, console declaration and stored context into a
	    /// ResultPaneContainer; GetType().Name makes the scope node name "UpdateScopeNode", which
	    /// becomes the container's name.
	    /// </summary>
	    protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(
            IMmcControlHost mmcControlHost, ILiteContainerContentManager container, IEagerObjectsInitializer objectsInitializer)
        {
            return new ScopeNodeResultPaneDescriptor(
                new ResultPaneContainer(container,
                    _scopeNodeContext,
                    objectsInitializer,
                    new ContextBoundScopeNodeParameters(mmcControlHost, ConsoleContainerDeclaration, _scopeNodeContext),
                    GetType().Name));
        }

        /// <summary>
        /// Per-pane declaration whose constructor does all the registration; ResultPane is assigned
        /// last and delegates to the common declaration's result pane control.
        /// </summary>
        private class ResultPaneContainer : ResultPaneContainerDeclarationBase
	    {
	        private readonly IConfigurableBoundScopeNodeContext _scopeNodeContext;
	        private readonly ResultPaneCommonProfilesAwareContainerDeclaration _commonContainerDeclaration;
	        /// <summary>
	        /// Not registered with the container, unlike most of the fields below; see its
	        /// assignment in the constructor.
	        /// </summary>
	        private readonly Func<UpdatesPane> _updatesPane;
            private readonly Func<UpdatesPaneViewModel> _updatesPaneViewModel;
            private readonly Func<ContentPanePresenter> _paneContentTrigger;

            private readonly Func<FeaturesViewModel> _featuresViewModel;
            private readonly Func<AntispamUpdaterViewModel> _antispamUpdaterViewModel;
            private readonly Func<AntivirusUpdaterViewModel> _antivirusUpdaterViewModel;
            private readonly Func<BasesDistributionViewModel> _basesDistributionViewModel;

            /// <summary>
            /// Three distinct remote task operators: one for each updater view model and one for
            /// the bases distribution view model, each also tied to a status persistence manager.
            /// </summary>
            private readonly Func<IAsyncRemoteTaskOperator> _antispamUpdaterAsyncTaskRunner;
            private readonly Func<IAsyncRemoteTaskOperator> _antivirusUpdaterAsyncTaskRunner;
            private readonly Func<IAsyncRemoteTaskOperator> _asyncBasesDistributionUpdater;

            private readonly Func<MmcAction> _antivirusUpdateAction;
            private readonly Func<MmcAction> _antispamUpdateAction;
            private readonly Func<ActionPaneItemsToComponentBinder> _actionsVisibilityBinder;

            public ResultPaneContainer(
                ILiteContainerContentManager container, IConfigurableBoundScopeNodeContext scopeNodeContext,
                IEagerObjectsInitializer eagerObjectsInitializer, ContextBoundScopeNodeParameters parameters,
                string scopeNodeName)
                : base(scopeNodeName)
            {
                var common = parameters.ConsoleContainerDeclaration.CommonContainer;
                _scopeNodeContext = scopeNodeContext;
                // The pane and trigger are handed over as wrapper lambdas because _updatesPane and
                // _paneContentTrigger are still unassigned here; the wrappers read the fields only
                // when invoked, so the common declaration must not call them during its own
                // construction.
                _commonContainerDeclaration = new ResultPaneCommonProfilesAwareContainerDeclaration(
                    container, eagerObjectsInitializer, parameters,
                    () => _updatesPane(),                   
                    () => _paneContentTrigger(),
                    () => ResultPaneSettings.CreateWithHeader(common.ResourceProvider().GetString_Update_SubsystemName()),
                    scopeNodeName);

                // The content pane trigger comes from the common declaration, and the common
                // declaration reaches it back through the wrapper lambda above.
                _paneContentTrigger = container.RegisterSingleton(() => _commonContainerDeclaration.CreateFancyContentPaneTrigger());

                // Each call builds a new UpdatesPane; its DataContext is whatever the
                // _updatesPaneViewModel registration returns, which is set further down.
                _updatesPane = () => new UpdatesPane { DataContext = _updatesPaneViewModel() };

                // Passing a lambda that returns the field lets the registration reach the finished
                // Func after this assignment completes; only the Model property is persisted.
                _featuresViewModel = _commonContainerDeclaration.RegisterSingletonWithPersistenceManager(
                    () => _featuresViewModel,
                    _ => new FeaturesViewModel(), 
                    (configurer, item) => configurer.AddPersistedProperty(() => item.Model));

                // The operator name "antispamUpdating" and the context's remote task manager
                // identify the remote task this view model drives.
                _antispamUpdaterAsyncTaskRunner = _commonContainerDeclaration.
                    RegisterAsyncTaskOperator(() => new RemoteTaskOperator("antispamUpdating", 
                        _scopeNodeContext.RemoteTaskManager()));

                // Builds the antispam updater from shared console services, a 300 ms delay span
                // and the antispam task operator; Settings is persisted plainly,
                // DistributedStorageSources with the extra true argument.
                _antispamUpdaterViewModel = _commonContainerDeclaration.RegisterSingletonWithPersistenceManager(
                    () => _antispamUpdaterViewModel,
                    _ =>
                        new AntispamUpdaterViewModel(
                        new BasesUpdateViewModelArguments(
                            parameters.ConsoleContainerDeclaration.UserFolderRequester(),
                            parameters.ConsoleContainerDeclaration.DelayedJobExecuter(),
                            TimeSpan.FromMilliseconds(300),
                            parameters.ConsoleContainerDeclaration.SubsetTypeManager(),
                            common.XmlSerializerProvider(),
                            _antispamUpdaterAsyncTaskRunner(),
                            common.ResourceProvider()),
                        new AntispamBasesIssueDateViewModel(common.ResourceProvider(), parameters.ConsoleContainerDeclaration.AntispamBasesStateCalculator()))
                        { Title = common.ResourceProvider().GetString_Update_AsBasesUpdates() },
                        (configurer, item) =>
                        {
                            configurer.AddPersistedProperty(() => item.Settings);
                            configurer.AddPersistedProperty(() => item.DistributedStorageSources, true);
                        }
                    );

                // Status is kept in a separately named persistence manager so it can be restored
                // and pushed into the antispam operator during eager initialization.
                RegisterPersistenceManagerWithTaskOperator("antispamUpdaterStatusPersistenceManager",
                    () => _antispamUpdaterViewModel(),
                    (configurer, item) => configurer.AddPersistedProperty(() => item.Status, true),
                    _antispamUpdaterAsyncTaskRunner);

                _antivirusUpdaterAsyncTaskRunner = _commonContainerDeclaration.RegisterAsyncTaskOperator(() =>
                    new RemoteTaskOperator("antivirusUpdating", _scopeNodeContext.RemoteTaskManager()));

                // Registered before _antivirusUpdaterViewModel is assigned; this is fine only
                // because the lambda runs later, in the eager initialization action.
                RegisterPersistenceManagerWithTaskOperator("antivirusUpdaterStatusPersistenceManager", () => _antivirusUpdaterViewModel(),
                    (configurer, item) => configurer.AddPersistedProperty(() => item.Status, true),
                    _antivirusUpdaterAsyncTaskRunner);

                // Mirrors the antispam view model but uses the antivirus task operator, issue date
                // view model, state calculator and title.
                _antivirusUpdaterViewModel = _commonContainerDeclaration.RegisterSingletonWithPersistenceManager(
                    () => _antivirusUpdaterViewModel,
                    _ =>
                        new AntivirusUpdaterViewModel(
                            new BasesUpdateViewModelArguments(
                                parameters.ConsoleContainerDeclaration.UserFolderRequester(),
                                parameters.ConsoleContainerDeclaration.DelayedJobExecuter(),
                                TimeSpan.FromMilliseconds(300),
                                parameters.ConsoleContainerDeclaration.SubsetTypeManager(),
                                common.XmlSerializerProvider(),
                                _antivirusUpdaterAsyncTaskRunner(),
                                common.ResourceProvider()),
                            new AntivirusBasesIssueDateViewModel(common.ResourceProvider(), parameters.ConsoleContainerDeclaration.AntivirusBasesStateCalculator()))
                        { Title = common.ResourceProvider().GetString_Update_AvBasesUpdates() },
                    (configurer, item) =>
                    {
                        configurer.AddPersistedProperty(() => item.Settings);
                        configurer.AddPersistedProperty(() => item.DistributedStorageSources, true);
                    }
                );

                // Composes the pane's view model from the features, both updaters, bases
                // distribution and the common declaration's profile centralization view model;
                // _basesDistributionViewModel is assigned below, which is safe because this
                // factory runs only on demand.
                _updatesPaneViewModel = container.RegisterSingleton(() => 
                    new UpdatesPaneViewModel(_featuresViewModel())
                    {
                        AntispamUpdates = _antispamUpdaterViewModel(),
                        AntivirusUpdates = _antivirusUpdaterViewModel(),
                        BasesDistributionViewModel = _basesDistributionViewModel(),
                        ProfileCentralization = _commonContainerDeclaration.ProfileCentralizationViewModel()
                    });

                // Third operator, named "updateRetranslationMirror", feeding the bases
                // distribution view model.
                _asyncBasesDistributionUpdater = _commonContainerDeclaration.RegisterAsyncTaskOperator(() => 
                    new RemoteTaskOperator("updateRetranslationMirror", 
                        _scopeNodeContext.RemoteTaskManager()));

                // Unlike the updaters, this uses a one-second delay span and the antispam issue
                // date view model and state calculator, and persists DistributedStorageSources and
                // BasesDistributionSettings without the extra true argument.
                _basesDistributionViewModel = _commonContainerDeclaration.RegisterSingletonWithPersistenceManager(
                    () => _basesDistributionViewModel, 
                    _ => new BasesDistributionViewModel(
                        new BasesUpdateViewModelArguments(
                            parameters.ConsoleContainerDeclaration.UserFolderRequester(),
                            parameters.ConsoleContainerDeclaration.DelayedJobExecuter(),
                            TimeSpan.FromSeconds(1),
                            parameters.ConsoleContainerDeclaration.SubsetTypeManager(),
                            common.XmlSerializerProvider(),
                            _asyncBasesDistributionUpdater(),
                            common.ResourceProvider()),
                        new AntispamBasesIssueDateViewModel(common.ResourceProvider(),
                            parameters.ConsoleContainerDeclaration.AntispamBasesStateCalculator())), 
                    (configurer, item) =>
                    {
                        configurer.AddPersistedProperty(() => item.DistributedStorageSources);
                        configurer.AddPersistedProperty(() => item.BasesDistributionSettings);
                    });

                RegisterPersistenceManagerWithTaskOperator("basesDistributionStatusPersistenceManager", () => _basesDistributionViewModel(),
                    (configurer, item) => configurer.AddPersistedProperty(() => item.Status, true),
                    _asyncBasesDistributionUpdater);

                // Description and DisplayName share one localized string; invoking the action runs
                // the antispam view model's RunUpdateCommand, and errors go to the console's error
                // presenter.
                _antispamUpdateAction = container.RegisterSingleton(
                    () => new MmcAction
                              {
                                  Command = _antispamUpdaterViewModel().RunUpdateCommand,
                                  Description = common.ResourceProvider().GetString_Update_UpdateAsBases(),
                                  DisplayName = common.ResourceProvider().GetString_Update_UpdateAsBases(),
                                  ErrorPresenter = parameters.ConsoleContainerDeclaration.ErrorPresenter(),
                                  ImageIndex = 11
                              });
                // Same shape as the antispam action, bound to the antivirus view model's command
                // with icon index 12 instead of 11.
                _antivirusUpdateAction = container.RegisterSingleton(
                    () => new MmcAction
                              {
                                  Command = _antivirusUpdaterViewModel().RunUpdateCommand,
                                  Description = common.ResourceProvider().GetString_Update_UpdateAvBases(),
                                  DisplayName = common.ResourceProvider().GetString_Update_UpdateAvBases(),
                                  ErrorPresenter = parameters.ConsoleContainerDeclaration.ErrorPresenter(),
                                  ImageIndex = 12
                              });
                // The binder pairs each console action with a component id; its Settings are
                // persisted so the binding state is restored with the other persisted properties.
                _actionsVisibilityBinder = _commonContainerDeclaration.RegisterSingletonWithPersistenceManager(
                    () => _actionsVisibilityBinder,
                    _ =>
                        {
                            // Building the binder invokes both action factories, so creating the
                            // binder also creates both actions and, through them, both updater
                            // view models.
                            var binder = new ActionPaneItemsToComponentBinder();
                            binder.BoundItems = new[]
                                                    {
                                                        new ActionPaneItemToComponentBinding()
                                                            {
                                                                // Component ids "Antispam" and "Antivirus" are
                                                                // literal keys; changing them breaks the match with
                                                                // whatever components the binder resolves them
                                                                // against.
                                                                Item = _antispamUpdateAction(),
                                                                ComponentId = "Antispam"
                                                            },
                                                        new ActionPaneItemToComponentBinding()
                                                            {
                                                                Item = _antivirusUpdateAction(),
                                                                ComponentId = "Antivirus"
                                                            }
                                                    };
                            return binder;
                        },
                    (configurer, item) => configurer.AddPersistedProperty(() => item.Settings, true));
                // Assigned last; the pane is produced by the common declaration, which reaches
                // UpdatesPane through the wrapper passed in at its construction.
                ResultPane = () => _commonContainerDeclaration.ResultPaneControl();
            }

	        /// <summary>
	        /// Registers a named persistence manager for one instance and schedules an eager step
	        /// that loads its state and hands the restored operation status to the given task
	        /// operator.
	        /// </summary>
	        private void RegisterPersistenceManagerWithTaskOperator<TClass>(
	            string managerName,
                Func<TClass> getInstance, 
                Action<IInitializedPersistenceManagerConfigurator, TClass> configurePersistenceManager, 
                Func<IAsyncRemoteTaskOperator> taskOperator)
            {
                // A null for any of the four arguments is rejected here, before anything is
                // registered.
                Enterprise.Common.AdvancedGuard.CheckValuesNotNull(new
                    { managerName, getInstance, configurePersistenceManager, taskOperator });

                // The registration returns a getter; the manager itself is obtained only when that
                // getter is called.
                var getPersistedManager = _commonContainerDeclaration
                    .RegisterPersistenceManager(managerName);

                // Each invocation fetches the manager, initializes it with the current instance,
                // then applies the caller's property configuration; initialization comes first so
                // the configured properties are registered against the bound instance.
                Func<IPersistenceManager> manager = () =>
                {
                    var persistedManager = getPersistedManager();
                    var instance = getInstance();
                    persistedManager.Initialize(instance);
                    configurePersistenceManager(persistedManager, instance);
                    return persistedManager;
                };

                // The action runs during eager initialization, after the constructor has assigned
                // every field the getters read.
                _commonContainerDeclaration.AddActionToEagerInitialization(
                    () =>
                    {
                        // Loading has to come before reading OpStatus so the status pushed into
                        // the operator is the restored one; the false argument is passed through
                        // unchanged.
                        manager().LoadFromStorage(false);
                        // The cast requires the persistence manager to also implement
                        // ITaskLifetimeManager; otherwise it throws InvalidCastException. The
                        // manager delegate is called a second time here, so the
                        // initialize-and-configure sequence runs again before OpStatus is read.
                        taskOperator().SetOperationResult(((ITaskLifetimeManager)manager()).OpStatus);
                    });
            }
        }
	}
}
