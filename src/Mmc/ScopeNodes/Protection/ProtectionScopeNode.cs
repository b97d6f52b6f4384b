/*
 * Builds the protection scope node for the management console and, nested inside it, the container
 * declaration that wires its result pane. The scope node sets its display name, icon and help
 * topic, and hands a new ResultPaneContainer to the base class when a result pane descriptor is
 * requested. The container's constructor registers lazy singleton factories on the supplied lite
 * container for antivirus, antispam, attachment filtering, bulk filtering, mailbox scanning and
 * feature view models. Many factories read delegate fields that are assigned further down the
 * constructor. So no factory may be invoked before the constructor has finished assigning them.
 * ProtectionPaneViewModel sits at the top of that graph and is queued for eager initialization.
 * The finished container is then handed to an optional container loader, and the result pane is
 * exposed as a delegate.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using Common.Configuration.BigListStorage;
using Common.Containers;
using Ui.Mmc.Implementation.Controls.AdObjectsEditableList;
using Ui.Mmc.Implementation.Dialogs;
using Ui.Mmc.Implementation.Dialogs.OnDemandMailboxScanning;
using Ui.Mmc.Implementation.Nodes.Protection;
using Ui.Mmc.Implementation.Nodes.Protection.AttachmentFiltering.ViewModel;
using Ui.Mmc.Implementation.Nodes.Protection.BlackAndWhiteListsImportExport;
using Ui.Mmc.Implementation.Nodes.Protection.Model;
using Ui.Mmc.Implementation.Nodes.Protection.View;
using Ui.Mmc.Implementation.Nodes.Protection.ViewModel;
using Ui.Mmc.Implementation.Presenters;
using Ui.Mmc.Implementation.ViewModel.Features;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.Helpers;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Configuration.FormatRecognizer;
using Enterprise.Configuration.Persistence;
using Enterprise.Configuration.Validation;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.AttachedBehaviour;
using Enterprise.Ui.Mmc.Presentation.Controls.AdUserPicker.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
using Enterprise.Ui.Mmc.Presentation.TaskManaging;
using Enterprise.Ui.Mmc.Presentation.View;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Common.Scheduling;
using Configuration.SecurityForExchange.Antispam.Engine;
using Configuration.SecurityForExchange.Antivirus;
using Configuration.SecurityForExchange.AttachmentFiltering;
using Configuration.SecurityForExchange.Profiles;


namespace Renvilia.Containers.Mmc.ScopeNodes.Protection
{
	public sealed class ProtectionScopeNode : ProductScopeNodeBase
	{
		/// <summary>
		/// Kept from construction so that each result pane container created later is bound to the
		/// same configurable scope node context.
		/// </summary>
		private readonly IConfigurableBoundScopeNodeContext _scopeNodeContext;

		/// <summary>
		/// Passes true to the base constructor together with the console container declaration. The
		/// profile centralization state only affects which icon is shown.
		/// </summary>
		public ProtectionScopeNode(MmcConsoleContainer consoleContainerDeclaration,
			IConfigurableBoundScopeNodeContext scopeNodeContext, ProfileCentralizationState profileCentralizationState) : base(consoleContainerDeclaration, true)
		{
			_scopeNodeContext = scopeNodeContext;
			DisplayName = consoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_Protection_SubsystemName();
			// Chooses the icon from the profile state. OffsiteSecondary gives index 21. Every
			// other state, Secondary included, gives 20. Normal and selected images share the same
			// index.
			ImageIndex = SelectedImageIndex = profileCentralizationState == ProfileCentralizationState.OffsiteSecondary ? 21 : 20;
			HelpTopicId = "ServerProtectionNode_General";
		}

		/// <summary>
		/// Called by the base class to get the result pane. Each call builds a fresh
		/// ResultPaneContainer, so each call also builds a fresh set of registrations on the given
		/// container.
		/// </summary>
		protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(IMmcControlHost mmcControlHost, ILiteContainerContentManager container, IEagerObjectsInitializer objectsInitializer)
		{
			// GetType().Name evaluates to "ProtectionScopeNode" because the class is sealed. The
			// container receives that value as its scope node name.
			return new ScopeNodeResultPaneDescriptor(new ResultPaneContainer(container, _scopeNodeContext, objectsInitializer, new(mmcControlHost, ConsoleContainerDeclaration, _scopeNodeContext), GetType().Name));
		}

		/// <summary>
		/// Declares every factory used by the protection result pane. Apart from its constructor,
		/// its only methods are the three private helpers at the end, which build list view models
		/// and their parameters on demand.
		/// </summary>
		public sealed class ResultPaneContainer : ResultPaneContainerDeclarationBase
		{
			/// <summary>
			/// Each field holds a factory delegate, not an instance. Calling one returns whatever
			/// its registration yields, which is a shared instance for the singleton registrations.
			/// Several fields are read by lambdas defined before the field is assigned. The lambdas
			/// read the field only when they run, so that order works.
			/// </summary>
			private readonly Func<ProtectionPane> _protectionPane;
			private readonly Func<ContentPanePresenter> _paneContentTrigger;
			private readonly Func<MailboxAntivirusProtectionViewModel> _mailboxAntivirusProtectionViewModel;
			private readonly Func<MailboxBackgroundScanningProgressViewModel> _mailboxBackgroundScanningProgressViewModel;
			private readonly Func<TransportAntivirusProtectionViewModel> _transportAntivirusProtectionViewModel;
			private readonly Func<HubProtectionViewModel> _hubProtectionViewModel;
			private readonly Func<AntivirusGeneralSettingsViewModel> _antivirusExclusionSettingsViewModel;
			private readonly Func<KsnSettingsViewModel<ICommonAntivirusSettings2>> _antivirusKsnSettingsViewModel;
			private readonly Func<AntispamProtectionViewModel> _antispamProtectionViewModel;
			private readonly Func<AntispamKsnSettingsViewModel> _antispamKsnSettingsViewModel;
			private readonly Func<BulkMessagesFilteringSettingsViewModel> _bulkMessagesFilteringSettingsViewModel;
			private readonly Func<IFeaturesViewModel> _featuresViewModel;
			private readonly Func<FileMasksEditor> _fileMasksEditor;
			private readonly Func<FileFormatsChooseDialog> _fileTypesSelectionDialog;
			private readonly Func<StoragesForBackgroundScanningSelectionViewModel> _storagesForBackgroundScanningSelectionViewModel;
			private readonly Func<MailboxBackgroundScanningViewModel> _mailboxBackgroundScanningViewModel;
			private readonly Func<MailboxAntivirusProtectionCommonSettingsViewModel> _mailboxAntivirusProtectionCommonSettingsViewModel;

			/// <summary>
			/// Registration order matters here. CommonContainerDeclaration must exist before any
			/// call that goes through it. Fields used inside lambdas may be assigned later.
			/// </summary>
			public ResultPaneContainer(ILiteContainerContentManager container, IConfigurableBoundScopeNodeContext scopeNodeContext, IEagerObjectsInitializer eagerObjectsInitializer, ContextBoundScopeNodeParameters parameters, string scopeNodeName) : base(scopeNodeName)
			{
				ScopeNodeContext = scopeNodeContext;
				ConsoleContainer = parameters.ConsoleContainerDeclaration;

				var resourceProvider = ConsoleContainer.CommonContainer.ResourceProvider;
				// _protectionPane and _paneContentTrigger are still null at this point. They are
				// wrapped in lambdas so that the current field value is read when the common
				// declaration calls them. Passing the fields directly would capture null.
				CommonContainerDeclaration = new ResultPaneCommonProfilesAwareContainerDeclaration(container, eagerObjectsInitializer, parameters, () => _protectionPane(), () => _paneContentTrigger(),
					() => ResultPaneSettings.CreateWithHeader(resourceProvider().GetString_Protection_SubsystemName(),true), scopeNodeName);
				// Has to follow the previous statement, because the trigger is created by
				// CommonContainerDeclaration.
				_paneContentTrigger = container.RegisterSingleton(() => CommonContainerDeclaration.CreateFancyContentPaneTrigger());

				// A single persistence manager backs the antispam subsets container. That
				// container is registered as a singleton, so the antispam KSN view model and the
				// antispam protection view model receive the same instance.
				var antispamSubsetsContainerPersistenceManager = CommonContainerDeclaration.RegisterRemotePersistenceManagerBase();
				var antispamSubsetsContainer = container.RegisterSingleton(() => new AntispamSubsetsContainer(antispamSubsetsContainerPersistenceManager()));

				// Not registered as a singleton, so every call creates a new ProtectionPane. All
				// panes still share the one ProtectionPaneViewModel singleton as their
				// DataContext.
				_protectionPane = () => new ProtectionPane { DataContext = ProtectionViewModel() };

				// Modifier for the big-list whitelist subset. It is passed to the whitelist
				// arguments as the factory delegate itself, not as a resolved instance.
				var antispamWhiteListModifier = container.RegisterSingleton(() =>
					scopeNodeContext.BigListSubsetModifierFactory().Create<IAntispamWhitelistSettings2, IAntispamWhitelistItem>());
				var antispamWhitelistPermanentColumnSettingsFactory = container.RegisterSingleton(() =>
					new AntispamWhitelistPermanentColumnSettingsFactory(resourceProvider()));
				// A queue created to hold at most one pending whitelist item edit. It is handed to
				// the whitelist view model arguments.
				var editWhitelistItemQueue = container.RegisterSingleton(BlockingQueue<EditingViewModel<WhitelistItemEditDialogViewModel>>.CreateMaximumOneElementQueue);
				// A plain lambda rather than a singleton, so the whitelist and blacklist dialog
				// presenters each get their own DataEditDialogPresenter instance.
				var editDialogPresenterWithOkDefaultButton = () => new DataEditDialogPresenter(ConsoleContainer.HelpExecuter(), ConsoleContainer.DialogPresenter(), new EditingDialogFactory(), true);
				// Reads and writes whitelist files for import and export. Being a singleton, both
				// the view model arguments and the import performer below receive the same
				// reader-writer.
				var whitelistSettingsReaderWriter = container.RegisterSingleton(() =>
					new WhitelistFileToIdentifiableListReaderWriter(ConsoleContainer.CommonContainer.XmlSerializerProvider(),
						ConsoleContainer.CommonContainer.CurrentTimeProvider(), ConsoleContainer.SubsetTypeManager(), parameters.ConsoleContainerDeclaration.ActingUserDisplayName(),
						ConsoleContainer.SubsetTypeManager(), ScopeNodeContext.ConfigurationManager()));

				// Bundles everything the whitelist view model needs. This includes column
				// definitions taken from local storage plus the permanent columns, and a default
				// sort on the item value in descending order. It also carries the edit dialog, the
				// AD object picker, file dialogs, the edit queue and an import performer.
				var antispamWhitelistViewModelArguments = container.RegisterSingleton(() =>
					new AntispamWhitelistViewModelArguments(
						new ColumnDefinitionsFactory(parameters.ConsoleContainerDeclaration.LocalStorage()).CreateColumnDefinitions<IAntispamWhitelistViewAspectSubset>(
							antispamWhitelistPermanentColumnSettingsFactory().Create()),
						new (PropertyInfoExtractor<AntispamWhitelistItemViewModel>.GetName(item => item.ItemValue), ListSortDirection.Descending),
						resourceProvider(), parameters.ConsoleContainerDeclaration.CommonContainer.RegionalSettingsCulture(),
						antispamWhiteListModifier, parameters.ConsoleContainerDeclaration.ConfirmationRequester(),
						parameters.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(), ConsoleContainer.CommonContainer.CurrentTimeProvider(), parameters.ConsoleContainerDeclaration.ActingUserDisplayName(), ConsoleContainer.SubsetTypeManager(),
						new SettingsDialogPresenter(new DelegatingViewFactory(() => new WhitelistItemEditDialogView()),
							editDialogPresenterWithOkDefaultButton()), ConsoleContainer.AdObjectPicker(),
						editWhitelistItemQueue(), ScopeNodeContext.ConfigurationManager(), ConsoleContainer.DirectoryEntryFactory(), ConsoleContainer.UiJobExecuter(), ConsoleContainer.OpenFileDialog(), ConsoleContainer.SaveFileDialog(),
						new AntispamExclusionItemsListImportPerformer<IAntispamWhitelistItem>(whitelistSettingsReaderWriter(), ConsoleContainer.UserNotifier(), parameters.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(),
							resourceProvider()), whitelistSettingsReaderWriter()));
				// The whitelist view model is built from the arguments singleton. It is then
				// registered for setup when the pane loads.
				AntispamWhitelistViewModel = container.RegisterSingleton(() => new AntispamWhitelistViewModel(antispamWhitelistViewModelArguments()));
				CommonContainerDeclaration.SetupOnPaneLoad(AntispamWhitelistViewModel);

				// Mirrors the whitelist wiring for the blacklist, with blacklist item types and
				// views. The blacklist arguments use the generic exclusions arguments type and
				// take no AD object picker or directory entry factory.
				var antispamBlackListModifier = container.RegisterSingleton(() =>
					scopeNodeContext.BigListSubsetModifierFactory().Create<IAntispamBlacklistSettings2, IAntispamBlacklistItem>());
				var antispamBlacklistPermanentColumnSettingsFactory = container.RegisterSingleton(() =>
					new AntispamBlacklistPermanentColumnSettingsFactory(resourceProvider()));
				var editBlacklistItemQueue = container.RegisterSingleton(BlockingQueue<EditingViewModel<BlacklistItemEditDialogViewModel>>.CreateMaximumOneElementQueue);

				var blacklistSettingsReaderWriter = container.RegisterSingleton(() =>
					new BlacklistFileToIdentifiableListReaderWriter(ConsoleContainer.CommonContainer.XmlSerializerProvider(),
						ConsoleContainer.CommonContainer.CurrentTimeProvider(), ConsoleContainer.SubsetTypeManager(), parameters.ConsoleContainerDeclaration.ActingUserDisplayName(),
						ConsoleContainer.SubsetTypeManager(), ScopeNodeContext.ConfigurationManager()));

				// The parameter order differs from the whitelist arguments. Here the modifier and
				// edit queue come after the reader-writer, and the import performer comes last.
				var antispamBlacklistViewModelArguments = container.RegisterSingleton(() =>
					new AntispamExclusionsViewModelArguments<IAntispamBlacklistItem, BlacklistItemEditDialogViewModel>(
						new ColumnDefinitionsFactory(parameters.ConsoleContainerDeclaration.LocalStorage()).CreateColumnDefinitions<IAntispamBlacklistViewAspectSubset>(
							antispamBlacklistPermanentColumnSettingsFactory().Create()),
						new (PropertyInfoExtractor<AntispamBlacklistItemViewModel>.GetName(item => item.ItemValue), ListSortDirection.Descending),
						resourceProvider(), parameters.ConsoleContainerDeclaration.CommonContainer.RegionalSettingsCulture(),
						parameters.ConsoleContainerDeclaration.ConfirmationRequester(), parameters.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(),
						ConsoleContainer.CommonContainer.CurrentTimeProvider(), parameters.ConsoleContainerDeclaration.ActingUserDisplayName(), ConsoleContainer.SubsetTypeManager(),
						new SettingsDialogPresenter(new DelegatingViewFactory(() => new BlacklistItemEditDialogView()),
							editDialogPresenterWithOkDefaultButton()), ScopeNodeContext.ConfigurationManager(),
						ConsoleContainer.UiJobExecuter(), ConsoleContainer.OpenFileDialog(), ConsoleContainer.SaveFileDialog(), blacklistSettingsReaderWriter(),
						antispamBlackListModifier, editBlacklistItemQueue(),
						new AntispamExclusionItemsListImportPerformer<IAntispamBlacklistItem>(blacklistSettingsReaderWriter(), ConsoleContainer.UserNotifier(), parameters.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(),
							resourceProvider())));
				AntispamBlacklistViewModel = container.RegisterSingleton(() => new AntispamBlacklistViewModel(antispamBlacklistViewModelArguments()));
				CommonContainerDeclaration.SetupOnPaneLoad(AntispamBlacklistViewModel);

				// Top of the view model graph. Its factory resolves the general antivirus, mailbox
				// antivirus, hub and features view models, plus the profile centralization view
				// model. Resolving it therefore builds most of the other registrations in turn.
				ProtectionViewModel = container.RegisterSingleton(() =>
					new ProtectionPaneViewModel(_antivirusExclusionSettingsViewModel(), _mailboxAntivirusProtectionViewModel(), _hubProtectionViewModel(), _featuresViewModel(), CommonContainerDeclaration.ProfileCentralizationViewModel()));
				// Queued for eager initialization, so the graph above is built by the initializer
				// instead of on first pane display.
				CommonContainerDeclaration.AddSingletonToEagerInitialization(ProtectionViewModel);

				// Mailbox background scanning and on-demand scanning each get their own async task
				// operator. Each adapts a different remote task manager from the scope node
				// context to the remote task operator interface.
				var mailboxBackgroundScanningAsyncTaskRunner = CommonContainerDeclaration.RegisterAsyncTaskOperator(() => new MailboxScanningRemoteTaskManagerToRemoteTaskOperatorAdapter(ScopeNodeContext.MailboxBackgroundScanningRemoteTaskManager()));
				var mailboxOnDemandScanningAsyncTaskRunner = CommonContainerDeclaration.RegisterAsyncTaskOperator(() => new MailboxScanningRemoteTaskManagerToRemoteTaskOperatorAdapter(ScopeNodeContext.MailboxOnDemandScanningRemoteTaskManager()));

				// The background scanning progress view model receives a new information subset
				// object created through SubsetTypeManager.
				_mailboxBackgroundScanningProgressViewModel = container.RegisterSingleton(() =>
					new MailboxBackgroundScanningProgressViewModel(
						ConsoleContainer.CommonCommandExecuter(), ConsoleContainer.UiJobExecuter(), mailboxBackgroundScanningAsyncTaskRunner(),
						ScopeNodeContext.ConfigurationManager(), resourceProvider(),
						ConsoleContainer.SubsetTypeManager().CreateObject<IBackgroundScanningInformationSubset2>()));

				// The public folder chooser is a singleton consumed only by the on-demand scanning
				// items dialog below.
				var publicFolderChoosingDialog = container.RegisterSingleton(() =>
					new PublicFolderChoosingDialog(ConsoleContainer.HelpExecuter(), ConsoleContainer.DialogPresenter(),
						resourceProvider(), ScopeNodeContext.ConfigurationManager(),
						ConsoleContainer.TrackableAsyncOperationPerformer()));
				// The settings container returned here is given to both the on-demand items dialog
				// and the on-demand scanning view model.
				var onDemandScanSettingsContainer = CommonContainerDeclaration.RegisterSettingsContainer(() => new OnDemandScanningSettingsContainer());
				var onDemandScanningDialog = container.RegisterSingleton(() => new OnDemandScanningItemsChoosingDialog(resourceProvider(),
					ConsoleContainer.DialogPresenter(), ConsoleContainer.HelpExecuter(), ConsoleContainer.AdObjectPicker(),
					ConsoleContainer.SubsetTypeManager(), publicFolderChoosingDialog(),
					onDemandScanSettingsContainer()));

				// Toggles on-demand scanning through the on-demand task operator. It also receives
				// the aggregated persistence manager and the user notifier.
				var mailboxOnDemandScanningTogglerViewModel = container.RegisterSingleton(() => new MailboxOnDemandScanningTogglerViewModel(mailboxOnDemandScanningAsyncTaskRunner(), resourceProvider(),
					CommonContainerDeclaration.AggregatedPersistenceManager(), ConsoleContainer.UserNotifier()));
				var mailboxOnDemandScanningProgressViewModel = container.RegisterSingleton(() => new MailboxOnDemandScanningProgressViewModel(
					ConsoleContainer.CommonCommandExecuter(), ConsoleContainer.UiJobExecuter(), mailboxOnDemandScanningAsyncTaskRunner(),
					ScopeNodeContext.ConfigurationManager(), resourceProvider(),
					ConsoleContainer.SubsetTypeManager().CreateObject<IOnDemandScanningInformationSubset>()));
				// Composes the toggler, the progress view model, the items dialog and the settings
				// container into one on-demand scanning view model. That view model is consumed by
				// the mailbox antivirus protection view model.
				var mailboxOnDemandScanningViewModel = container.RegisterSingleton(() => new MailboxOnDemandScanningViewModel(mailboxOnDemandScanningTogglerViewModel(), mailboxOnDemandScanningProgressViewModel(),onDemandScanningDialog(), onDemandScanSettingsContainer()));

				var mailboxBackgroundScanningTogglerViewModel = container.RegisterSingleton(() => new MailboxBackgroundScanningTogglerViewModel(mailboxBackgroundScanningAsyncTaskRunner(), resourceProvider()));
				// The first argument gives the registration a way to read the field's own
				// delegate. The last argument names the properties the persistence manager stores
				// for this view model.
				_storagesForBackgroundScanningSelectionViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _storagesForBackgroundScanningSelectionViewModel,
					_ => new StoragesForBackgroundScanningSelectionViewModel(resourceProvider(), ConsoleContainer.SubsetTypeManager()),
					(configurator, item) => configurator.AddPersistedProperty(() => item.ExchangeStorages, true).AddPersistedProperty(() => item.GlobalExchangeStoreStates));
				// This settings container is passed to both the background scanning view model and
				// the mailbox common settings view model.
				var vsapiScanningSettingsContainer = CommonContainerDeclaration.RegisterSettingsContainer(() => new VsapiScanningSettingsContainer());
				// Persists the scanning schedule and the scanning age limit settings of the
				// background scanning view model.
				_mailboxBackgroundScanningViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _mailboxBackgroundScanningViewModel,
					_ => new MailboxBackgroundScanningViewModel(mailboxBackgroundScanningTogglerViewModel(), _mailboxBackgroundScanningProgressViewModel(),resourceProvider(), vsapiScanningSettingsContainer()),
					(configurator, item) => configurator.AddPersistedProperty(() => item.ScanningSchedule).AddPersistedProperty(() => item.ScanningAgeLimitSettings));

				// Persists the stop scanning settings and the mailbox action settings.
				_mailboxAntivirusProtectionCommonSettingsViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _mailboxAntivirusProtectionCommonSettingsViewModel,
					_ => new MailboxAntivirusProtectionCommonSettingsViewModel(resourceProvider(), vsapiScanningSettingsContainer()),
					(configurator, item) => configurator.AddPersistedProperty(() => item.StopScanningSettings).AddPersistedProperty(() => item.MailboxActionSettings));
				// Aggregates common settings, storage selection, background scanning and on-demand
				// scanning into the mailbox antivirus section. Only the mailbox clustering mode is
				// persisted at this level.
				_mailboxAntivirusProtectionViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _mailboxAntivirusProtectionViewModel,
					_ => new MailboxAntivirusProtectionViewModel(_mailboxAntivirusProtectionCommonSettingsViewModel(), _storagesForBackgroundScanningSelectionViewModel(), _mailboxBackgroundScanningViewModel(),mailboxOnDemandScanningViewModel(),
						resourceProvider()), (configurator, item) => configurator.AddPersistedProperty(() => item.MailboxClusteringMode, true));

				// Within this constructor, this is the only registration that uses the batching
				// persistence manager. It covers four transport properties, with deployment
				// information flagged.
				_transportAntivirusProtectionViewModel = CommonContainerDeclaration.RegisterSingletonWithBatchingPersistenceManager(() => _transportAntivirusProtectionViewModel,
					_ => new TransportAntivirusProtectionViewModel(resourceProvider()),
					(configurer, item) =>
					{
						configurer.AddPersistedProperty(() => item.TransportGeneralSettings).AddPersistedProperty(() => item.ActionSettings).AddPersistedProperty(() => item.SubjectPrefixSubset)
						.AddPersistedProperty(() => item.DeploymentInformation, true);
					});

				// These edit queues are public properties, so any code holding this container can
				// reach them. That includes the optional loader, which receives it as this.
				FileTypeSelectionEditsQueue = container.RegisterSingleton(BlockingQueue<EditingViewModel<FileTypesViewModel>>.CreateMaximumOneElementQueue);
				FileMaskEditsQueue = container.RegisterSingleton(BlockingQueue<EditingViewModel<EditableItemsViewModel>>.CreateMaximumOneElementQueue);
				// The format hierarchy is limited to two recognizer format groups. It feeds both
				// the file type dialog and the string builder below.
				var recognizedFormatsProvider = container.RegisterSingleton(() => new RecognizedFormatsHierarchyProvider(resourceProvider(),
					RecognizerFormat.BinaryDllAndExe, RecognizerFormat.BinaryDocumentsAndSpreadsheets));
				_fileTypesSelectionDialog = container.RegisterSingleton(() => new FileFormatsChooseDialog(resourceProvider(), ConsoleContainer.DataEditDialogPresenter(),
					FileTypeSelectionEditsQueue(), recognizedFormatsProvider()));
				_fileMasksEditor = container.RegisterSingleton(() => new FileMasksEditor(resourceProvider(), ConsoleContainer.DataEditDialogPresenter(),
					FileMaskEditsQueue(), CreateEditableListViewModelParameters(string.Empty)));
				var keywordEditsQueue = container.RegisterSingleton(BlockingQueue<EditingViewModel<KeywordListViewModel>>.CreateMaximumOneElementQueue);
				var keywordsEditor = container.RegisterSingleton(() => new KeywordsEditor(resourceProvider(), ConsoleContainer.DataEditDialogPresenter(),
					keywordEditsQueue(), CreateEditableListViewModelParameters(string.Empty), ConsoleContainer.SubsetTypeManager()));
                // Takes the format list once from the provider, when the builder singleton is
                // created.
                var fileTypeFormatsStringBuilder = container.RegisterSingleton(() => new FileTypeFormatsStringBuilder(recognizedFormatsProvider().GetFormats()));
				// Builds default replacement file content for attachment filtering once. The
				// result is later passed to the general antivirus settings view model, not to the
				// attachment filtering view model.
				var defaultAttachmentFilteringReplacementFileContentSubset = container.RegisterSingleton(() => new AttachmentFilteringReplacementFileContentSubsetDefaultValuesProvider(ConsoleContainer.SubsetTypeManager(),
					ConsoleContainer.CommonContainer.ResourceProvider())
					.Build());
				AddressesEditsQueue = container.RegisterSingleton(BlockingQueue<EditingViewModel<AdObjectsEditableListViewModel>>.CreateMaximumOneElementQueue);
				// Persists the attachment filtering settings and the deployment information. Its
				// editors, dialogs, address edit queue and AD picker are all resolved when the
				// view model is first created.
				AttachmentFilteringSettingsViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(
				   () => AttachmentFilteringSettingsViewModel,
				   _ => new AttachmentFilteringSettingsViewModel(ConsoleContainer.SubsetTypeManager(), _fileMasksEditor(), keywordsEditor(),
					   fileTypeFormatsStringBuilder(), _fileTypesSelectionDialog(), ConsoleContainer.DataEditDialogPresenter(),
						AddressesEditsQueue(), resourceProvider(), new(ConsoleContainer.CreateCommonUiServices(), ConsoleContainer.UiJobExecuter(),
						ConsoleContainer.DirectoryEntryFactory(), ConsoleContainer.SubsetTypeManager(), string.Empty), 
						ConsoleContainer.CommonContainer.XmlSerializerProvider(), ConsoleContainer.AdObjectPicker()),
				   (configurator, item) => configurator.AddPersistedProperty(() => item.AttachmentFilteringSettings)
					.AddPersistedProperty(() => item.DeploymentInformation, true));
				// Gives the senders whitelist for bulk message filtering its own AD objects list.
				// That list becomes read-only when the profile state is Secondary.
				_bulkMessagesFilteringSettingsViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _bulkMessagesFilteringSettingsViewModel,
						_ => new BulkMessagesFilteringSettingsViewModel(CreateAdObjectsEditableListViewModel(resourceProvider().GetString_BulkMessagesFiltering_SendersWhiteListTitle()), resourceProvider()),
						(configurator, item) => configurator.AddPersistedProperty(() => item.BulkMessagesFilteringSettings).AddPersistedProperty(() => item.DeploymentInformation, true));
				// Composes the transport antivirus, antispam, attachment filtering and bulk
				// filtering sections under a localized hub title. _antispamProtectionViewModel is
				// assigned further down and is read only when this factory runs.
				_hubProtectionViewModel = container.RegisterSingleton(() =>
					new HubProtectionViewModel(_transportAntivirusProtectionViewModel(),	_antispamProtectionViewModel(), AttachmentFilteringSettingsViewModel(), _bulkMessagesFilteringSettingsViewModel(),
						resourceProvider().GetString_Protection_Hub()));

				// The antivirus KSN view model gets a navigation manager created for this console
				// control host.
				_antivirusKsnSettingsViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _antivirusKsnSettingsViewModel,
						_ => new KsnSettingsViewModel<ICommonAntivirusSettings2>(ScopeNodeContext.ResultPaneNavigationManagerFactory().Create(parameters.MmcControlHost)),
					(configurer, item) => configurer.AddPersistedProperty(() => item.KsnCloudSettingsSubset, true).AddPersistedProperty(() => item.KsnSettings));
				// Default replacement file content for antivirus, built once as a singleton.
				var defaultAntivirusReplacementFileContentSubset = container.RegisterSingleton(() =>
					new AntivirusReplacementFileContentSubsetDefaultValuesProvider(ConsoleContainer.SubsetTypeManager(),
					ConsoleContainer.CommonContainer.ResourceProvider())
					.Build());
				// The help or tab identifier string is passed as is. The two exclusion lists are
				// attached through an object initializer after construction, so they exist before
				// the persistence configuration is applied.
				_antivirusExclusionSettingsViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _antivirusExclusionSettingsViewModel,
					_ => new AntivirusGeneralSettingsViewModel("ServerProtection_AntivirusExclusionTab",
						_antivirusKsnSettingsViewModel(),
						resourceProvider(), ConsoleContainer.DialogPresenter(), ConsoleContainer.HelpExecuter(),
						defaultAntivirusReplacementFileContentSubset(),
						defaultAttachmentFilteringReplacementFileContentSubset()) {
							ExcludedEmailAddresses = CreateAdObjectsEditableListViewModel(resourceProvider().GetString_AvSettings_DoNotCheckEmailsToAddresses()),
							ExcludedFileMasks = new (CreateEditableListViewModelParameters(resourceProvider().GetString_AvSettings_ExcludeFileMaskEditableListTitle()), ConsoleContainer.SubsetTypeManager())
						},
					(configurer, item) =>
					{
						// Persists the exclusions, both replacement file content subsets and the
						// deployment information.
						configurer.AddPersistedProperty(() => item.ExclusionSettings).AddPersistedProperty(() => item.AntivirusReplacementFileContentSubset)
						.AddPersistedProperty(() => item.AttachmentFilteringReplacementFileContentSubset).AddPersistedProperty(() => item.DeploymentInformation, true);
					});
				// Persists content reputation settings and the KSN cloud subset. It shares the
				// antispam subsets container singleton with the antispam protection view model.
				_antispamKsnSettingsViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _antispamKsnSettingsViewModel,
					_ => new AntispamKsnSettingsViewModel(antispamSubsetsContainer(), ScopeNodeContext.ResultPaneNavigationManagerFactory().Create(parameters.MmcControlHost)),
					(configurer, item) => configurer.AddPersistedProperty(() => item.ContentReputationSettings).AddPersistedProperty(() => item.KsnCloudSettingsSubset, true));
				// The antispam section pulls in the KSN, whitelist and blacklist view models. The
				// two DNS list view models are separate instances, each labelled with its own
				// description string.
				_antispamProtectionViewModel = container.RegisterSingleton(() => new AntispamProtectionViewModel(resourceProvider(),
						_antispamKsnSettingsViewModel(), AntispamWhitelistViewModel(), AntispamBlacklistViewModel(), antispamSubsetsContainer())
					{
						CustomDNSBLList = CreateDnsListViewModel(resourceProvider().GetString_AsSettingsPane_UseCustomDnsbl()),
						CustomSURBLList = CreateDnsListViewModel(resourceProvider().GetString_AsSettingsPane_EnableCustomSurblList())
					});
				// Persists only the features model.
				_featuresViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _featuresViewModel,
					_ => new FeaturesViewModel(), (configurer, item) => configurer.AddPersistedProperty(() => item.Model, true));

				// Called after every field and property has been assigned. The loader therefore
				// receives a fully wired container, together with the lite container and the eager
				// initializer.
				OptionalContainerLoader.Load("Renvilia.Containers.ReactiveTests.Optional.Mmc.ProtectionNodeOptionalContainer", container, eagerObjectsInitializer, this);
				// Each call asks the common declaration for the result pane control.
				ResultPane = () => CommonContainerDeclaration.ResultPaneControl();
			}

			/// <summary>
			/// Factory for the file type selection edit queue, the same one given to
			/// FileFormatsChooseDialog.
			/// </summary>
			public Func<IBlockingQueue<EditingViewModel<FileTypesViewModel>>> FileTypeSelectionEditsQueue { get; }
			public Func<IBlockingQueue<EditingViewModel<EditableItemsViewModel>>> FileMaskEditsQueue { get; }
			public Func<IBlockingQueue<EditingViewModel<AdObjectsEditableListViewModel>>> AddressesEditsQueue { get; }
			/// <summary>
			/// The context this container is bound to. The constructor assigns it first, because
			/// later registrations read from it.
			/// </summary>
			public IConfigurableBoundScopeNodeContext ScopeNodeContext { get; }
			public MmcConsoleContainer ConsoleContainer { get; }
			public ResultPaneCommonProfilesAwareContainerDeclaration CommonContainerDeclaration { get; }
			public Func<ProtectionPaneViewModel> ProtectionViewModel { get; }
			public Func<AttachmentFilteringSettingsViewModel> AttachmentFilteringSettingsViewModel { get; }
			public Func<AntispamWhitelistViewModel> AntispamWhitelistViewModel { get; }
			public Func<AntispamBlacklistViewModel> AntispamBlacklistViewModel { get; }

			/// <summary>
			/// Creates a new DnsListViewModel on every call, built from fresh list parameters and
			/// the subset type manager.
			/// </summary>
			private DnsListViewModel CreateDnsListViewModel(string useListDescription)
			{
				return new DnsListViewModel(CreateEditableListViewModelParameters(useListDescription), ConsoleContainer.SubsetTypeManager());
			}

			/// <summary>
			/// Builds a new AD objects list and calls Init before returning it. Read-only is
			/// decided at creation time. Only the Secondary state yields a read-only list, so
			/// OffsiteSecondary or any other state leaves the list editable.
			/// </summary>
			private AdObjectsEditableListViewModel CreateAdObjectsEditableListViewModel(string listDescription)
			{
				bool readOnlyList = CommonContainerDeclaration.ProfileCentralizationViewModel().ProfileEnvironment.State == ProfileCentralizationState.Secondary;
				var listViewModel = new AdObjectsEditableListViewModel(ConsoleContainer.CommonContainer.XmlSerializerProvider(), ConsoleContainer.AdObjectPicker(), new(ConsoleContainer.CreateCommonUiServices(), ConsoleContainer.CommonCommandExecuter(),
					ConsoleContainer.DirectoryEntryFactory(), ConsoleContainer.SubsetTypeManager(), listDescription), readOnlyList);
				listViewModel.Init();
				return listViewModel;
			}

			/// <summary>
			/// Creates a new parameters object per call. Every service comes from the console
			/// container, and the description is the only value that varies between callers.
			/// </summary>
			private SubsetEditableListViewModelParameters CreateEditableListViewModelParameters(string useListDescription)
			{
				return new SubsetEditableListViewModelParameters(ConsoleContainer.CommonContainer.ResourceProvider(),
					useListDescription, ConsoleContainer.OpenFileDialog(), ConsoleContainer.SaveFileDialog(),
					ConsoleContainer.SubsetTypeManager(), ConsoleContainer.InvalidInputNotifier(),
					ConsoleContainer.UserNotifier(), ConsoleContainer.TrackableAsyncOperationPerformer(), ConsoleContainer.ObjectModifier());
			}
		}
	}
}
