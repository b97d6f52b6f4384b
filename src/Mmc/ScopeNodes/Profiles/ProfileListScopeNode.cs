/*
 * Builds the console tree node that lists profiles, along with the result pane behind it. The
 * constructor creates a private lite container and registers lazily built singletons in it: the
 * create action, the name requesters, the Active Directory remover, the name generator, the member
 * wizard and the profile manager. Only after that does it complete registration and use them.
 * Whenever the profile manager reports a list change, the child profile nodes are rebuilt. The
 * navigator methods search those children for profile and server nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ActiveDirectoryConfigurationStorage;
using Configuration.SecurityForExchange.ExchangeServer;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.MmcActions;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
using Enterprise.Ui.Mmc.UiFactories;
using Renvilia.Containers.Mmc.ScopeNodes.Server;
using Microsoft.ManagementConsole;
using Ui.Mmc.Implementation.Dialogs;
using Ui.Mmc.Implementation.Dialogs.EntityRequester;
using Ui.Mmc.Implementation.Dialogs.ProfileWizard.ViewModel;
using Ui.Mmc.Implementation.Nodes.ProfileList;
using Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList;
using Ui.Mmc.Implementation.Nodes.ProfileList.View;
using Ui.Mmc.Implementation.Nodes.ProfileList.ViewModel;
using Common.Configuration;
using Enterprise.Common.Logging;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;
using Renvilia.Containers.Mmc.ScopeNodes.DAG;

namespace Renvilia.Containers.Mmc.ScopeNodes.Profiles
{
	public sealed class ProfileListScopeNode : ProductScopeNodeBase, IProfileListNavigator, IServerListNavigator
	{
		/// <summary>
		/// These factory delegates are returned by the container registrations in
		/// RegisterContainerObjects and are null until that method runs.
		/// </summary>
		private Func<MmcAction> _createProfileAction;
		private Func<StringRequester> _newProfileNameRequester;
		private Func<StringRequester> _changedProfileNameRequester;
		private Func<IProfileArtifactsInActiveDirectoryRemover> _artifactsInActiveDirectoryRemover;
		private Func<DefaultNameGenerator> _defaultNameGenerator;
		private readonly MmcConsoleContainer _consoleContainerDeclaration;
		private readonly ILiteContainer _container;
		private readonly IScopeNodeContext _scopeNodeContext;

		public ProfileListScopeNode(MmcConsoleContainer consoleContainerDeclaration) 
            : base(consoleContainerDeclaration, false)
		{
			_consoleContainerDeclaration = consoleContainerDeclaration;
			// The container and the context must exist before RegisterContainerObjects, because
			// the registered factories capture both.
			_container = CreateScopeNodeContainer();
			_scopeNodeContext = new ProfileListBoundScopeNodeContext(_container, ConsoleContainerDeclaration);

            // This must run before the Invoke calls below, since ProfileManager and
            // _createProfileAction are only assigned here and would otherwise throw
            // NullReferenceException.
            RegisterContainerObjects();

			_container.OnProvidersRegistrationIsComplete();

			DisplayName = consoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke().GetString_Profiles_ProfileListNodeName();

		    // The same icon is used for the normal and the selected state.
		    ImageIndex = SelectedImageIndex = (int)AuxiliaryImageIndex.ProfileICon;
		    
			HelpTopicId = "ProfileListNode_General";

			if (ConsoleContainerDeclaration.ProductUserRoles.Invoke().HasUserAccess())
			{
				// Users without access get no subscription, so this class never fills in their
				// child profile nodes, because ReplaceChildren is reached only through
				// ReloadProfiles.
				ProfileManager.Invoke().ProfileListModified += Weak.Action(ReloadProfiles);
			}

			// Refresh is the only standard verb enabled on this node.
			EnabledStandardVerbs = StandardVerbs.Refresh;

			// Only product administrators see the add-profile action in the actions pane.
			if (ConsoleContainerDeclaration.ProductUserRoles.Invoke().IsProductAdministrator)
				ActionsPaneItems.Add(_createProfileAction.Invoke().ToActionPaneItem());
		}

	    public Func<ProfileManager> ProfileManager { get; private set; }

	    public Func<AddEntitiesToProfileWizard> NewProfileMemberRequester { get; private set; }

	    /// <summary>
	    /// Collects server nodes at two depths under each profile's server list: directly under the
	    /// list, and one level lower under DAG member nodes. Union merges the two sequences and
	    /// drops items that compare equal. The combined set is then searched by serverIdentity, and
	    /// the method returns false when the lookup yields null or a node that is not a ScopeNode.
	    /// </summary>
	    public bool TryFindServerNode(string serverIdentity, out ScopeNode node)
		{
			node = (from profileNode in Children.OfType<ProfileScopeNode>()
						   from serverList in profileNode.Children.OfType<ServerListScopeNode>()
						   from serverNode in serverList.Children.OfType<ServerScopeNode>()
						   select serverNode as IIdentifiableScopeNode)
						   .Union(from profileNode in Children.OfType<ProfileScopeNode>()
						   from serverList in profileNode.Children.OfType<ServerListScopeNode>()
						   from dagServerNode in serverList.Children.OfType<DagMembersScopeNode>()
						   from serverNode in dagServerNode.Children.OfType<ServerScopeNode>()
						   select serverNode as IIdentifiableScopeNode)
						   .GetScopeNode(serverIdentity) as ScopeNode;

			return node != null;
		}

		public bool TryFindProfileNode(string profileName, out ScopeNode node)
		{
			// The match is ordinal and case-insensitive, so "Sales" and "SALES" both find the same
			// node, and the first child that matches wins.
			node = Children.OfType<ProfileScopeNode>().FirstOrDefault(profileNode => profileNode.UniqueName.Equals(profileName, StringComparison.OrdinalIgnoreCase));

			return node != null;
		}

	    public override void Dispose()
		{
			// The scope container is disposed before the base node, which releases the singletons
			// it built.
			_container.Dispose();

			base.Dispose();
		}

		#region Overrides of ProductScopeNodeBase

		protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(IMmcControlHost mmcControlHost, ILiteContainerContentManager container, IEagerObjectsInitializer objectsInitializer)
		{
		    // The reload delegate and the result pane both use the same profile manager singleton,
		    // and this node is passed as the pane's profile list navigator.
		    return new ScopeNodeResultPaneDescriptor(
                () => ProfileManager.Invoke().Reload(),
                new ResultPaneContainer(container, objectsInitializer, ProfileManager.Invoke(), this, new ContextBoundScopeNodeParameters(mmcControlHost, ConsoleContainerDeclaration, _scopeNodeContext),
                    ConsoleContainerDeclaration.ProductUserRoles.Invoke(), ConsoleContainerDeclaration.ProductUserRolesFactory.Invoke(), GetType().Name));
		}

		#endregion

		#region Implementation detail

		void ReloadProfiles()
		{
			// Every call replaces the whole set of child nodes, so a single change to the list
			// rebuilds all profile nodes.
			ReplaceChildren(GetProfileScopeNodes());
		}

		private IEnumerable<ProfileScopeNode> GetProfileScopeNodes()
		{
			// Select is lazy, so nodes are built only when ReplaceChildren enumerates the
			// sequence. A node is built for every profile first, and nodes whose ProfileUserRoles
			// deny access are dropped afterwards.
			return ProfileManager.Invoke().Profiles.Select(profile => new ProfileScopeNode(ConsoleContainerDeclaration, ProfileManager.Invoke(), profile, this)).Where(profileScopeNode => profileScopeNode.ProfileUserRoles.HasUserAccess());
		}

		void RegisterContainerObjects()
		{
			// Each registration returns a factory. Its lambda runs on the first Invoke, so the
			// values captured here are read then, not at registration time.
			_createProfileAction = _container.RegisterSingleton(() => new MmcAction
			{
				DisplayName = ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke().GetString_Profiles_AddNewProfile(),
				Description = ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke().GetString_Profiles_AddNewProfileDescription(),
                ImageIndex = (int)AuxiliaryImageIndex.AddNewProfileIcon,
				Command = new CommandSkeleton(() => ProfileManager.Invoke().CreateNew()),
				ErrorPresenter = ConsoleContainerDeclaration.ErrorPresenter.Invoke()
			});

			// The two requesters differ only in their title string, and each gets its own
			// StringRequesterFactory.
			_newProfileNameRequester = _container.RegisterSingleton(() => new StringRequester(
				ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke().GetString_Profiles_CreateNewProfile(),
				ConsoleContainerDeclaration.DataEditDialogPresenter.Invoke(),
				CreateStringRequesterFactory()));

			_changedProfileNameRequester = _container.RegisterSingleton(() => new StringRequester(
				ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke().GetString_Profiles_RenameExistingProfile(),
				ConsoleContainerDeclaration.DataEditDialogPresenter.Invoke(),
				CreateStringRequesterFactory()));

			// Registered under the interface as overridable. The first argument hands over a
			// getter for this same field.
			_artifactsInActiveDirectoryRemover = _container.RegisterOverridableSingleton<IProfileArtifactsInActiveDirectoryRemover>(() => _artifactsInActiveDirectoryRemover, () => new ArtifactsInActiveDirectoryRemover(
				new WellKnownActiveDirectoryPathsProvider(ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke(), ConsoleContainerDeclaration.ActiveDirectoryPathResolver.Invoke()),
				ConsoleContainerDeclaration.DirectoryEntryFactory.Invoke()));

		    _defaultNameGenerator = _container.RegisterSingleton(() => new DefaultNameGenerator(ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke().GetString_Profiles_CreateNewProfileName()));

            // The logger is a container singleton, so the member wizard below and anything else
            // that invokes this factory share one instance.
            Func<IComponentLogger<NavigationWindowViewModelEvents>> newProfileMemberRequesterLogger = _container.RegisterSingleton(_consoleContainerDeclaration.CreateReactiveTestsComponentLogger<NavigationWindowViewModelEvents>);

			// The wizard reads configuration through the scope node context's configuration
			// manager rather than through the console declaration.
			NewProfileMemberRequester = _container.RegisterSingleton(() => new AddEntitiesToProfileWizard(_scopeNodeContext.ConfigurationManager.Invoke(), 
				ConsoleContainerDeclaration.DialogPresenter.Invoke(), ConsoleContainerDeclaration.HelpExecuter.Invoke(), ConsoleContainerDeclaration.HelpPresenter.Invoke(), 
				ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke(), ConsoleContainerDeclaration.TrackableAsyncOperationPerformer.Invoke(),
                ConsoleContainerDeclaration.SynchronizationContext.Invoke(), newProfileMemberRequesterLogger.Invoke()));

			// This factory invokes every other factory registered in this method, so the first
			// ProfileManager.Invoke constructs them too. The requesters, wizard, remover and name
			// generator are all shared with the manager through their singletons.
			ProfileManager = _container.RegisterSingleton(() => new Ui.Mmc.Implementation.Nodes.ProfileList.ViewModel.ProfileManager(new ProfileConfigurationManager(_scopeNodeContext.ConfigurationManager.Invoke()), 
				ConsoleContainerDeclaration.SubsetTypeManager.Invoke(), _artifactsInActiveDirectoryRemover.Invoke(), 
				ConsoleContainerDeclaration.TrackableAsyncOperationPerformer.Invoke(), _newProfileNameRequester.Invoke(), _changedProfileNameRequester.Invoke(), NewProfileMemberRequester.Invoke(),
				ConsoleContainerDeclaration.ConfirmationRequester.Invoke(), ConsoleContainerDeclaration.CommonCommandExecuter.Invoke(),
				ConsoleContainerDeclaration.SynchronizationContext.Invoke(), ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke(), ConsoleContainerDeclaration.SubsetTypeManager.Invoke(),
				ConsoleContainerDeclaration.DialogPresenter.Invoke(), _defaultNameGenerator.Invoke(), ConsoleContainerDeclaration.ActiveDirectoryPathResolver.Invoke(),
				ConsoleContainerDeclaration.IsStubInstallation.Invoke()));
		}

		private StringRequesterFactory CreateStringRequesterFactory()
		{
			// A new factory is built on every call, passing the profile-name label and the help
			// topic id for the new-profile dialog.
			return new StringRequesterFactory(
				ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke().GetString_Profiles_ProfileName(), "ProfileListNode_NewProfileDialog", 
				ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke());
		}

		#endregion

	    /// <summary>
	    /// Builds the result pane content on the container it is given, wiring the profile list
	    /// view model to its pane and saving selected view model properties.
	    /// </summary>
	    private sealed class ResultPaneContainer : ResultPaneContainerDeclarationBase
	    {
	        private readonly ResultPaneCommonProfilesAwareContainerDeclaration _commonContainerDeclaration;

	        private readonly Func<ProfileListViewModel> _profileListViewModel;
	        private readonly Func<ContentPanePresenter> _paneContentTrigger;
	        private readonly Func<ProfileListPane> _profilePane;

	        public ResultPaneContainer(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, IProfileManager profileManager,
	            IProfileListNavigator profileListNavigator, ContextBoundScopeNodeParameters parameters,
	            IProductUserRoles productUserRoles, IProductUserRolesFactory productUserRolesFactory, string scopeNodeName)
                : base(scopeNodeName)
	        {
	            // The pane and trigger are passed as deferred lambdas because their fields are
	            // assigned only on the lines below. Invoking them before construction finishes
	            // would hit null fields.
	            _commonContainerDeclaration = new ResultPaneCommonProfilesAwareContainerDeclaration(container, eagerObjectsInitializer, parameters,
	                () => _profilePane.Invoke(), () => _paneContentTrigger.Invoke(), () => ResultPaneSettings.CreateHeaderless(""), scopeNodeName, false);

	            _paneContentTrigger = container.RegisterSingleton(
	                () => _commonContainerDeclaration.CreateFancyContentPaneTrigger());

	            // The getter for this same field is passed first. The factory ignores its argument
	            // and builds the view model from the manager and navigator supplied by the node.
	            // ProfilesListSubset and ServerProductInstallationList are saved through the
	            // batching persistence manager.
	            _profileListViewModel = _commonContainerDeclaration.RegisterSingletonWithBatchingPersistenceManager(() => _profileListViewModel,
	                _ => new ProfileListViewModel(profileManager, profileListNavigator, parameters.MmcControlHost, productUserRoles, productUserRolesFactory),
	                (configurer, item) =>
                        configurer.AddPersistedProperty(() => item.ProfilesListSubset).AddPersistedProperty(() => item.ServerProductInstallationList));

	            // The pane shares the view model singleton as its DataContext.
	            _profilePane = container.RegisterSingleton(() => new ProfileListPane { DataContext = _profileListViewModel.Invoke() });

	            // The control is resolved only when ResultPane is invoked.
	            ResultPane = () => _commonContainerDeclaration.ResultPaneControl.Invoke();
	        }
        }
	}
}
