/*
 * Builds the backup scope node of an MMC snap-in and, through its nested ResultPaneContainer,
 * wires up the result pane that lists backed-up objects. The node constructor sets the display
 * name, icon, refresh verb and help topic. CreateScopeNodeResultPaneDescriptor then hands the
 * node's context, presentation provider and server name to a new ResultPaneContainer. That
 * container's constructor registers factories in a lite container and keeps the returned Func
 * resolvers in fields, so each object is built when its resolver is called, not in registration
 * order. SetupOnPaneLoad registrations, eager initializers and a persistence manager tie together
 * the filters, pane model, context loader and user actions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using BackupServices.ClientFacade;
using Common.Containers;
using Common.Logging;
using Configuration.SecurityForExchange.Backup;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.AttachedBehaviour;
using Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.InputServices;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Microsoft.ManagementConsole;
using Ui.Mmc.Implementation.Controls.Backup;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.View;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.ActionPane;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.Utils;
using Ui.Mmc.Implementation.Controls.Backup.Services;

namespace Renvilia.Containers.Mmc.ScopeNodes.Backup
{
	/// <summary>
	/// Implements a scope node that is bound to the particular Exchange server, server farm, or domain.
	/// </summary>
	public partial class BackupScopeNode : ProductScopeNodeBase
	{
		/// <summary>
		/// Read once from the scope node context in the constructor and passed unchanged to every
		/// ResultPaneContainer this node creates.
		/// </summary>
		private readonly IBackupPresentationProvider _backupPresentationProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="BackupScopeNode"/> class.
		/// </summary>
		/// <param name="consoleContainerDeclaration">Container that includes components that are specific to the application.</param>
		/// <param name="scopeNodeContext">Specifies context in which <see cref="BackupScopeNode"/> (for example, name of Exchange server, server farm, or domain) will work.</param>
		/// <param name="profileCentralizationState">Specifies the way the profiles are used (for meaning of concrete <see cref="ProfileCentralizationState"/> values please see the type's description).</param>
		/// <param name="serverName">Name of Exchange server where backup services work.</param>
		public BackupScopeNode(MmcConsoleContainer consoleContainerDeclaration, IConfigurableBoundScopeNodeContext scopeNodeContext, ProfileCentralizationState profileCentralizationState, string serverName) : base(consoleContainerDeclaration, true)
		{
			this.ScopeNodeContext = scopeNodeContext;

			// ScopeNodeContext must be assigned first, because the provider is read from it.
			this._backupPresentationProvider = this.ScopeNodeContext.BackupPresentationProvider();
			this.ServerName = serverName;

			this.DisplayName = EnterpriseResourcesStringsResourceProviderHelper.GetString_Backup_SubsystemName(consoleContainerDeclaration.CommonContainer.ResourceProvider());
			// The normal and selected icons both use index 19 when profiles are CommonProfiles,
			// and index 3 for any other state.
			this.ImageIndex = this.SelectedImageIndex = profileCentralizationState == ProfileCentralizationState.CommonProfiles ? 19 : 3;
			// Refresh is the only standard verb enabled on this node.
			this.EnabledStandardVerbs = StandardVerbs.Refresh;
			this.HelpTopicId = "BackupNode_General";
		}

		/// <summary>
		/// Set only by the constructor. It supplies the presentation provider, and the context name
		/// that is handed to the result pane.
		/// </summary>
		protected IConfigurableBoundScopeNodeContext ScopeNodeContext
		{
			get;
			private set;
		}

		/// <summary>
		/// Forwarded to the result pane, where it seeds new BackupPaneModel instances and the
		/// filter serializer.
		/// </summary>
		protected string ServerName
		{
			get;
			private set;
		}

		protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(IMmcControlHost mmcControlHost, ILiteContainerContentManager container, IEagerObjectsInitializer objectsInitializer)
		{
			// Builds a new ResultPaneContainer on each call. The runtime type name is passed as
			// the scope node name, so a subclass gets its own name rather than BackupScopeNode.
			return new ScopeNodeResultPaneDescriptor(new ResultPaneContainer(container, objectsInitializer, new ContextBoundScopeNodeParameters(mmcControlHost, this.ConsoleContainerDeclaration, this.ScopeNodeContext), this._backupPresentationProvider, this.ScopeNodeContext.ContextName, this.ServerName, this.GetType().Name));
		}

		protected partial class ResultPaneContainer: ResultPaneContainerDeclarationBase
		{
			/// <summary>
			/// Registers the result-pane components as factories and stores the returned resolvers;
			/// only the common declaration is built directly here. Many lambdas read fields
			/// assigned further down, such as _contextActionsProvider reading
			/// _availableBackupActions. This works because those factories run only after the
			/// constructor has finished. Calling any such resolver earlier would read a null field.
			/// </summary>
			public ResultPaneContainer(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, ContextBoundScopeNodeParameters parameters, IBackupPresentationProvider backupPresentationProvider, string contextName, string serverName, string scopeNodeName): base(scopeNodeName)
			{
				this._backupPresentationProvider = backupPresentationProvider;

				this.ConsoleContainerDeclaration = parameters.ConsoleContainerDeclaration;
				this._resourceProvider = this.ConsoleContainerDeclaration.CommonContainer.ResourceProvider;
				// The pane, trigger and header are passed as lambdas because _backupPane and
				// _paneContentTrigger are assigned only below. The header text is the same
				// subsystem name the scope node displays. This declaration must exist before
				// CreatePaneContentTrigger runs, since that method reads it.
				this.CommonContainerDeclaration = new ResultPaneCommonProfilesAwareContainerDeclaration(container, eagerObjectsInitializer, parameters, () => this._backupPane(), () => this._paneContentTrigger(), () => ResultPaneSettings.CreateWithHeader(EnterpriseResourcesStringsResourceProviderHelper.GetString_Backup_SubsystemName(this._resourceProvider()), false), scopeNodeName, false);

				// CreatePaneContentTrigger is virtual, so a subclass can supply a different
				// trigger.
				this._paneContentTrigger = container.RegisterSingleton(this.CreatePaneContentTrigger);

				// Stored as a method group rather than a registered singleton, so each call to
				// _backupPane creates a new view.
				this._backupPane = this.CreateFilteredBackupDataView;

				// The executer wraps a BackupConnector built from the console's remote provider
				// factory. Its resolver is used by the cleaner dialog, every backup action and the
				// optional container.
				var backupedObjectActionsExecuter = container.RegisterSingleton(() => new BackupedObjectActionsExecuter(new BackupConnector(this.ConsoleContainerDeclaration.RemoteProviderFactory())));

				// Logger events are typed by BackupNodeEvent and tagged with
				// NodeNameForReactiveTests, which subclasses can override.
				var logger = container.RegisterSingleton(() => this.ConsoleContainerDeclaration.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<BackupNodeEvent>(this.NodeNameForReactiveTests));

				// The context loader is created by the virtual CreateBackupContextLoader and
				// attached to pane load.
				var paneBackupContextLoader = container.RegisterSingleton(this.CreateBackupContextLoader);
				this.CommonContainerDeclaration.SetupOnPaneLoad(paneBackupContextLoader);

				// The local persistence manager is registered under this key, and
				// SaveOnModifyBinder below is built over the same manager.
				this._backupPaneModelPersistedManager = this.CommonContainerDeclaration.RegisterLocalPersistenceManager("backupPaneModelPersistedManager");
				// The first lambda reads the very field being assigned, so it is valid only once
				// this assignment completes. A new model starts from serverName, and Filters is
				// the only property given to the persistence configurer.
				this.BackupPaneModel = this.CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => this.BackupPaneModel, _ => new BackupPaneModel(serverName), (configurer, item) => configurer.AddPersistedProperty(() => item.Filters), this._backupPaneModelPersistedManager);

				// Pairs the data view model with the context actions and is attached to pane load.
				// _contextActionsProvider is assigned later but is read only when this factory
				// runs.
				var postLoadViewModelAdjuster = container.RegisterSingleton(() => new PostLoadViewModelAdjuster(this.BackupDataViewModel(), this.ConsoleContainerDeclaration.SynchronizationContext(), this._contextActionsProvider()));
				this.CommonContainerDeclaration.SetupOnPaneLoad(postLoadViewModelAdjuster);

				var backupCleanerDialog = container.RegisterSingleton<IBackupCleanerDialog>(() => new BackupCleanerDialog(this.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(), this._backupPresentationProvider.GetBackupPresentation(), backupedObjectActionsExecuter(), this._resourceProvider()));

				// Data-fetching jobs go through a queue created with the Clear cleanup behaviour.
				var dataFetchingJobExecuter = container.RegisterSingleton(() => new JobExecuteQueue(JobExecuterCleanupBehaviour.Clear));

				// One filter expression factory, built with the current time provider, backs both
				// the filters view model and a serializer that uses local storage, the subset type
				// manager and serverName.
				var quarantineFilterFactory = container.RegisterSingleton(() => new TypedQuarantineMetadataFilterExpressionFactory(this._resourceProvider(), this.ConsoleContainerDeclaration.CommonContainer.CurrentTimeProvider()));
				var filtersViewModel = container.RegisterSingleton(() => new FiltersViewModel(quarantineFilterFactory(), new BackupFilterSerializer(this.ConsoleContainerDeclaration.LocalStorage(), this.ConsoleContainerDeclaration.SubsetTypeManager(), quarantineFilterFactory(), serverName)));
				// The auto-saver gets the filters view model, the MMC control host and the
				// synchronization context, and is attached to pane load.
				var filtersAutoSaver = container.RegisterSingleton(() => new PaneFiltersManager(filtersViewModel(), parameters.MmcControlHost, parameters.ConsoleContainerDeclaration.SynchronizationContext()));
				this.CommonContainerDeclaration.SetupOnPaneLoad(filtersAutoSaver);

				// The eager initializer receives a lambda, so the auto-saver is resolved when the
				// initializer runs, not at this point.
				eagerObjectsInitializer.Add(() => filtersAutoSaver());

				var backupObjectsPermanentColumnSettingsFactory = container.RegisterSingleton(() => new BackupObjectsPermanentColumnSettingsFactory(this._resourceProvider()));

				// Column definitions are read from local storage, starting from the permanent
				// backup column settings, with a default SortDescription. The cleaner dialog is
				// passed as its resolver, not as an instance.
				this.BackupDataViewModelArguments = container.RegisterSingleton(() => new FilteredBackupDataViewModelArguments(this.BackupPaneModel(), this.ConsoleContainerDeclaration.SynchronizationContext(), new ColumnDefinitions(new ColumnDefinitionsFactory(this.ConsoleContainerDeclaration.LocalStorage()).CreateColumnDefinitions<IBackupViewAspectSubset>(backupObjectsPermanentColumnSettingsFactory().Create()), new SortDescription()), this._resourceProvider(), this.ConsoleContainerDeclaration.SubsetTypeManager(), backupCleanerDialog, this.ConsoleContainerDeclaration.CommonContainer.RegionalSettingsCulture(), logger(), dataFetchingJobExecuter(), filtersViewModel()));

				// Registered under the name BackUpFilter. The private wrapper delegates to the
				// virtual CreateFilteredBackupDataViewModel, so overrides take effect here.
				this.BackupDataViewModel = container.RegisterSingleton("BackUpFilter", this.CreateAndSetupFilteredBackupDataViewModel);

				// The delete action is passed separately from _availableBackupActions, and the
				// shown list does not include it.
				this._contextActionsProvider = container.RegisterSingleton(() => new ContextActionsProvider(this._availableBackupActions(), this._backupActionExecuterFactory(), this.ConsoleContainerDeclaration.DialogPresenter(), this._deleteObjectsAction(), this._resourceProvider(), this.ConsoleContainerDeclaration.CommonContainer.RegionalSettingsCulture()));

				// Both requesters present edit dialogs through a new EditingDialogFactory and are
				// given an EmptyQueue of their request view models.
				var senderAddressRequester = container.RegisterSingleton(() => new SendClaimNotSpamSenderAddressRequester(this._resourceProvider(), this.ConsoleContainerDeclaration.CreateDataEditDialogPresenter(new EditingDialogFactory()), new EmptyQueue<EditingViewModel<ClaimNotSpamRequestViewModel>>()));
				var sendToCustomAddressesDataRequester = container.RegisterSingleton(() => new SendToCustomAddressesDataRequester(this._resourceProvider(), new EmptyQueue<EditingViewModel<SendToCustomAddressesRequestViewModel>>(), this.ConsoleContainerDeclaration.CreateDataEditDialogPresenter(new EditingDialogFactory())));

				// Holds four actions in this order: save to disk, claim not spam, the send submenu
				// and send for analysis. Save to disk gets both a synchronous performer over
				// ErrorPresenter and the console's trackable performer.
				this._availableBackupActions = container.RegisterSingleton(() => new List<IUserActivatableBackupAction>{new SaveObjectToDiskFromBackupAction(this._resourceProvider(), new SynchronousTrackableAsyncOperationPerformer(this.ConsoleContainerDeclaration.ErrorPresenter()), this.ConsoleContainerDeclaration.ConfirmationRequester(), backupedObjectActionsExecuter(), this.ConsoleContainerDeclaration.DialogPresenter(), this.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer()), this._sendClaimNotSpamMessageFromBackupAction(), this._sendObjectsMenu(), this._sendObjectForAnalysisAction()});
				this._backupActionExecuterFactory = container.RegisterSingleton(() => new BackupActionExecuterFactory(this._resourceProvider()));
				// When a delete completes, the data view model's RefreshData is invoked through a
				// Weak.Action wrapper, so the list is reloaded after objects are removed.
				this._deleteObjectsAction = container.RegisterSingleton<IUserActivatableBackupAction>(() => {var action = new DeleteObjectFromBackupAction(this._resourceProvider(), this.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(), this.ConsoleContainerDeclaration.ConfirmationRequester(), backupedObjectActionsExecuter()); action.BackupActionCompleted += Enterprise.Common.Weak.Action(this.BackupDataViewModel().RefreshData); return action;});
				// Groups the send-to-recipients and send-to-custom-addresses actions under one
				// menu whose title comes from resources.
				this._sendObjectsMenu = container.RegisterSingleton(() => new UserActivatableCompositeBackupAction(ResourcesStringsResourceProviderHelper.GetString_Backup_SendObjectMenuTitle(this._resourceProvider()), string.Empty, 9, this._resourceProvider(), this.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(), this.ConsoleContainerDeclaration.ConfirmationRequester(), backupedObjectActionsExecuter(), new[] 
					{
						this._sendObjectToRecipientsAction(),
						this._sendToCustomAddressesBackupAction()
					}));
				// A successful send raises BackupActionSucceeded, which runs
				// SendObjectsToRecipientsCompletedSuccessfully to inform the user.
				this._sendObjectToRecipientsAction = container.RegisterSingleton(() => {var action = new SendObjectToRecipientsFromBackupAction(this._resourceProvider(), this.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(), this.ConsoleContainerDeclaration.ConfirmationRequester(), backupedObjectActionsExecuter()); action.BackupActionSucceeded += Enterprise.Common.Weak.Action(this.SendObjectsToRecipientsCompletedSuccessfully); return action;});
				// A successful send raises BackupActionSucceeded, which runs
				// InformSendObjectsForAnalysisCompletedSuccessfully.
				this._sendObjectForAnalysisAction = container.RegisterSingleton(() => {var action = new SendObjectForAnalysisBackupAction(this._resourceProvider(), this.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(), this.ConsoleContainerDeclaration.ConfirmationRequester(), backupedObjectActionsExecuter()); action.BackupActionSucceeded += Enterprise.Common.Weak.Action(this.InformSendObjectsForAnalysisCompletedSuccessfully); return action;});
				// Unlike the two actions above, the success notice is passed to this action as a
				// constructor callback, not subscribed to an event.
				this._sendClaimNotSpamMessageFromBackupAction = container.RegisterSingleton(() => {var action = new SendClaimNotSpamMessageFromBackupAction(this._resourceProvider(), new SynchronousTrackableAsyncOperationPerformer(this.ConsoleContainerDeclaration.ErrorPresenter()), this.ConsoleContainerDeclaration.ConfirmationRequester(), backupedObjectActionsExecuter(), senderAddressRequester(), this.ConsoleContainerDeclaration.LocalStorage(), this.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(), () => this.ConsoleContainerDeclaration.UserNotifier().Inform(ResourcesStringsResourceProviderHelper.GetString_Backup_SendClaimNotSpamMessageCompletedSuccessfully(this._resourceProvider()))); return action;});
				// Also takes the regional settings culture, and reports success through a
				// constructor callback.
				this._sendToCustomAddressesBackupAction = container.RegisterSingleton(() => {var action = new SendToCustomAddressesBackupAction(this._resourceProvider(), this.ConsoleContainerDeclaration.CommonContainer.RegionalSettingsCulture(), new SynchronousTrackableAsyncOperationPerformer(this.ConsoleContainerDeclaration.ErrorPresenter()), this.ConsoleContainerDeclaration.ConfirmationRequester(), backupedObjectActionsExecuter(), sendToCustomAddressesDataRequester(), this.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(), () => this.ConsoleContainerDeclaration.UserNotifier().Inform(ResourcesStringsResourceProviderHelper.GetString_Backup_SentToCustomAddresses_MessageWasSentSuccessfully(this._resourceProvider()))); return action;});

				var backupAspectUiStateManager = container.RegisterSingleton(() => new BackupAspectUiStateManager(this.BackupDataViewModel(), this._resourceProvider()));

				// Loads an optional container by type name. It is handed the registration
				// container, the eager initializer, the console container, the context name, and
				// the view model and executer resolvers.
				OptionalContainerLoader.Load("Renvilia.Containers.ReactiveTests.Optional.Mmc.BackupNodeOptionalContainer", container, eagerObjectsInitializer, this.ConsoleContainerDeclaration, contextName, this.BackupDataViewModel, backupedObjectActionsExecuter);

				// Built over the same persistence manager as BackupPaneModel, and added to the
				// eager initializer through a lambda.
				var saveOnModifyBinder = container.RegisterSingleton(() => new SaveOnModifyBinder(this._backupPaneModelPersistedManager()));
				eagerObjectsInitializer.Add(() => saveOnModifyBinder());

				// The result pane control is taken from the common declaration each time the
				// delegate is called.
				this.ResultPane = () => this.CommonContainerDeclaration.ResultPaneControl();
			}

			/// <summary>
			/// Name given to the reactive-tests logger. It is virtual so that subclasses can change
			/// it.
			/// </summary>
			protected virtual string NodeNameForReactiveTests
			{
				get
				{
					return "Mmc.BackupNode";
				}
			}

			protected virtual ContentPanePresenter CreatePaneContentTrigger()
			{
				return this.CommonContainerDeclaration.CreateFancyContentPaneTrigger();
			}

			/// <summary>
			/// Each call creates a new view whose DataContext is the resolved BackupDataViewModel.
			/// </summary>
			protected virtual UserControl CreateFilteredBackupDataView()
			{
				return new FilteredBackupDataView{DataContext = this.BackupDataViewModel()};
			}

			/// <summary>
			/// Override point used by the BackUpFilter registration; it builds the model from the
			/// resolved BackupDataViewModelArguments.
			/// </summary>
			protected virtual FilteredBackupDataViewModel CreateFilteredBackupDataViewModel()
			{
				return new FilteredBackupDataViewModel(this.BackupDataViewModelArguments());
			}

			private FilteredBackupDataViewModel CreateAndSetupFilteredBackupDataViewModel()
			{
				return this.CreateFilteredBackupDataViewModel();
			}

			/// <summary>
			/// Combines the presentation provider passed to the constructor with the resolved pane
			/// model and synchronization context.
			/// </summary>
			protected virtual BackupContextLoader CreateBackupContextLoader()
			{
				return new BackupContextLoader(this._backupPresentationProvider, this.BackupPaneModel(), this.ConsoleContainerDeclaration.SynchronizationContext());
			}

			/// <summary>
			/// Subscribed to BackupActionSucceeded of the send-to-recipients action.
			/// </summary>
			private void SendObjectsToRecipientsCompletedSuccessfully()
			{
				this.ConsoleContainerDeclaration.UserNotifier().Inform(ResourcesStringsResourceProviderHelper.GetString_Backup_SendObjectsToRecipientsCompletedSuccessfully(this._resourceProvider()));
			}

			/// <summary>
			/// Subscribed to BackupActionSucceeded of the send-for-analysis action.
			/// </summary>
			private void InformSendObjectsForAnalysisCompletedSuccessfully()
			{
				this.ConsoleContainerDeclaration.UserNotifier().Inform(ResourcesStringsResourceProviderHelper.GetString_Backup_SendObjectsForAnalysisCompletedSuccessfully(this._resourceProvider()));
			}

			/// <summary>
			/// Resolvers returned by the container. Each is assigned once in the constructor, and
			/// calling it yields the object registered for it.
			/// </summary>
			private readonly Func<List<IUserActivatableBackupAction>> _availableBackupActions;
			private readonly Func<BackupActionExecuterFactory> _backupActionExecuterFactory;
			private readonly Func<UserControl> _backupPane;
			private readonly Func<SyncPersistenceManager> _backupPaneModelPersistedManager;
			private readonly IBackupPresentationProvider _backupPresentationProvider;
			private readonly Func<ContextActionsProvider> _contextActionsProvider;
			private readonly Func<IUserActivatableBackupAction> _deleteObjectsAction;
			private readonly Func<ContentPanePresenter> _paneContentTrigger;
			private readonly Func<IResourceProvider> _resourceProvider;
			private readonly Func<IUserActivatableBackupAction> _sendObjectForAnalysisAction;
			private readonly Func<IUserActivatableBackupAction> _sendObjectToRecipientsAction;
			private readonly Func<IUserActivatableBackupAction> _sendClaimNotSpamMessageFromBackupAction;
			private readonly Func<IUserActivatableBackupAction> _sendObjectsMenu;
			private readonly Func<SendToCustomAddressesBackupAction> _sendToCustomAddressesBackupAction;

			/// <summary>
			/// Shared result-pane plumbing. CreatePaneContentTrigger, SetupOnPaneLoad registrations
			/// and ResultPane all rely on it.
			/// </summary>
			protected readonly ResultPaneCommonProfilesAwareContainerDeclaration CommonContainerDeclaration;
			protected readonly MmcConsoleContainer ConsoleContainerDeclaration;

			/// <summary>
			/// Protected resolvers, available to subclasses that override the virtual factory
			/// methods.
			/// </summary>
			protected readonly Func<FilteredBackupDataViewModel> BackupDataViewModel;
			protected readonly Func<BackupPaneModel> BackupPaneModel;
			protected readonly Func<FilteredBackupDataViewModelArguments> BackupDataViewModelArguments;
		}
	}
}
