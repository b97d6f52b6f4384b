/*
 * Defines the MMC scope node that lists the servers of one named profile, together with its result
 * pane. The constructor registers the Add Server action, builds the child nodes and subscribes
 * ReloadServers to changes of the profile. ReloadServers rebuilds the children from the profile
 * members, choosing a DAG node or a plain server node for each member from the stored installation
 * list. When a result pane is requested, CreateScopeNodeResultPaneDescriptor builds the nested
 * ResultPaneContainer, which binds a persisted ServerListViewModel to a ServerListWithToolbar and
 * refreshes asynchronously on profile changes. TryFindServerNode locates a server node by
 * identity, including servers nested one level under DAG nodes.
 */
using System.Linq;
using System;
using Enterprise.Common;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Localizing;
using Configuration.SecurityForExchange;
using Configuration.SecurityForExchange.Profiles;
using Configuration.SecurityForExchange.ExchangeServer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.LiteContainer.RegistrationManager;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.MmcActions;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
using Microsoft.ManagementConsole;
using Renvilia.Containers.Mmc.ScopeNodes.DAG;
using Renvilia.Containers.Mmc.ScopeNodes.Server;
using ScopeNode = Microsoft.ManagementConsole.ScopeNode;
using Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList;
using Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList.View;
using Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList.ViewModel;
using Ui.Mmc.Implementation.Nodes.ProfileList.ViewModel;
using Enterprise.Configuration;
using System.Windows;

namespace Renvilia.Containers.Mmc.ScopeNodes.Profiles
{
    /// <summary>
    /// Scope node that contains profile server list
    /// </summary>
    public sealed class ServerListScopeNode : ProductScopeNodeBase, IServerListNavigator
    {
        private readonly IConfigurableBoundScopeNodeContext _scopeNodeContext;
        private readonly IProfileManager _profileManager;
        /// <summary>
        /// Key used both to look up the profile in _profileManager and to subscribe to its changes;
        /// the profile is fetched again by this name on every reload rather than held.
        /// </summary>
        private readonly string _profileName;
        /// <summary>
        /// Read inside the command lambdas, so IsProductAdministrator is evaluated each time a
        /// command checks whether it can run, not once at construction.
        /// </summary>
        private readonly IProductUserRoles _profileUserRoles;

        /// <summary>
        /// Initialize new instance of <see cref="ServerListScopeNode"/> 
        /// </summary>
        public ServerListScopeNode(IProductUserRoles profileUserRoles, MmcConsoleContainer consoleContainerDeclaration,
                                   IConfigurableBoundScopeNodeContext scopeNodeContext,
                                   IProfileManager profileManager, string profileName) : 
            base(consoleContainerDeclaration, false)
        {
            _profileUserRoles = profileUserRoles;
            DisplayName = ResourcesStringsResourceProviderHelper.GetString_ServerListScopeNode_Caption(consoleContainerDeclaration.CommonContainer.ResourceProvider());
            // The same index is used for the normal and selected icon, so the image does not
            // change on selection.
            ImageIndex = SelectedImageIndex = 22;
            HelpTopicId = "ProfileServersNode_General";
            _scopeNodeContext = scopeNodeContext;
            _profileManager = profileManager;
            _profileName = profileName;

            var actionsContainer = CreateScopeNodeContainer();
            // At execution time the command finds the profile again by the captured profileName
            // and passes its Name to AddNewServerToProfile; its can-execute check allows it only
            // for product administrators.
            var addServerCommandAction = actionsContainer.RegisterSingleton(() =>
                new MmcAction
                    {
                        DisplayName = ResourcesStringsResourceProviderHelper.GetString_Profile_AddServer(
                            consoleContainerDeclaration.CommonContainer.ResourceProvider()),
                        Description = ResourcesStringsResourceProviderHelper.GetString_ServerListScopeNode_AddServerCommandCaption(
                            consoleContainerDeclaration.CommonContainer.ResourceProvider()),
                        ImageIndex = (int)RenviliaImagesIndexes.AddServer,
                        Command = new CommandSkeleton(
                            () => _profileManager.AddNewServerToProfile(profileManager.Find(profileName).Name),
                            () => _profileUserRoles.IsProductAdministrator)
                    });

            // Registration is closed before the action delegate is invoked at the end of the
            // constructor.
            actionsContainer.OnProvidersRegistrationIsComplete();

            // Populates the children immediately, so the node shows its servers before any profile
            // change or refresh occurs.
            ReloadServers();

            // Keeps the children in step with the profile; ReloadServers is wrapped with
            // Weak.Action instead of being passed directly.
            profileManager.SubscribeToProfileChange(_profileName, Weak.Action(ReloadServers));
            
            EnabledStandardVerbs =
                StandardVerbs.Refresh;

            // Invoking the registered delegate yields the action built above, which is then added
            // to the actions pane.
            ActionsPaneItems.Add(addServerCommandAction().ToActionPaneItem());
        }

        /// <summary>
        /// Holds the result pane's objects as factory delegates, so lambdas given to the common
        /// declaration can refer to fields that are assigned later in the constructor.
        /// </summary>
        private sealed class ResultPaneContainer:ResultPaneContainerDeclarationBase
        {
            private readonly Func<ServerListViewModel> _serverListViewModel;
            private readonly Func<ContentPanePresenter> _paneContentTrigger;
            private readonly Func<ServerListWithToolbar> _serverListPane;
            private readonly ResultPaneCommonProfilesAwareContainerDeclaration _commonContainerDeclaration;

            /// <summary>
            /// Initialize new instance of <see cref="ResultPaneContainer"/>
            /// </summary>
            public ResultPaneContainer(IProductUserRoles profileUserRoles,
                ILiteContainerContentManager container,
                IEagerObjectsInitializer eagerObjectsInitializer, ContextBoundScopeNodeParameters parameters,
                IProfileManager profileManager, IServerListNavigator serverListNavigator, string profileName,
                string scopeNodeName)
                : base(scopeNodeName)
            {
                // The pane and trigger lambdas read _serverListPane and _paneContentTrigger only
                // when called, which is why they can be passed here before those fields are
                // assigned below; invoking them before the constructor finishes would find the
                // fields still null.
                _commonContainerDeclaration = new ResultPaneCommonProfilesAwareContainerDeclaration(
                    container,
                    eagerObjectsInitializer,
                    parameters,
                    () => _serverListPane(),
                    () => _paneContentTrigger(),
                    () => ResultPaneSettings.CreateHeaderless(""), scopeNodeName, false);

                // The first argument refers to the field being assigned, again through a lambda.
                // ProfilesListSubset and ServerProductInstallationList are registered as persisted
                // properties. The administrator flag is read once, when the view model is created,
                // so unlike the scope node's commands it is not re-evaluated afterwards.
                _serverListViewModel =
                    _commonContainerDeclaration.RegisterSingletonWithBatchingPersistenceManager(() => _serverListViewModel,
                                                                                                _ =>
                                                                                                new ServerListViewModel(
                                                                                                    parameters.
                                                                                                        ConsoleContainerDeclaration.
                                                                                                        CommonContainer.
                                                                                                        ResourceProvider(),
                                                                                                    profileManager,
                                                                                                    serverListNavigator,
                                                                                                    parameters.
                                                                                                        MmcControlHost,
                                                                                                    profileName,
                                                                                                    profileUserRoles.IsProductAdministrator),
                                                                                                (configurer, item) => configurer.
                                                                                                    AddPersistedProperty
                                                                                                    (() => item.ProfilesListSubset, true).
                                                                                                    AddPersistedProperty
                                                                                                    (() => item.ServerProductInstallationList, true));

                _paneContentTrigger = container.RegisterSingleton(() => _commonContainerDeclaration.CreateFancyContentPaneTrigger());
                // ResultPane returns the control built by the common declaration, which obtains
                // its content through the _serverListPane lambda passed above.
                ResultPane = () => _commonContainerDeclaration.ResultPaneControl();

                // The pane's DataContext is the single shared view model instance from
                // _serverListViewModel.
                _serverListPane = container.RegisterSingleton(() => new ServerListWithToolbar
                                                                        {DataContext = _serverListViewModel()});
                // A profile change triggers an asynchronous refresh of the result pane, separately
                // from the scope node's own ReloadServers subscription.
                profileManager.SubscribeToProfileChange(profileName, Weak.Action(Refresh));
            }

            private void Refresh()
            {
                _commonContainerDeclaration.ResultPaneRefreshingManager().AsyncRefresh();
            }
        }

        /// <summary>
        /// Passes this node as the IServerListNavigator and its type name as the scope node name,
        /// and pairs the new container with ReloadServers in the descriptor.
        /// </summary>
        protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(IMmcControlHost mmcControlHost, ILiteContainerContentManager container, IEagerObjectsInitializer objectsInitializer)
        {
            var resultPaneContainer = new ResultPaneContainer(
                 _profileUserRoles,
                                                      container, objectsInitializer,
                                                        new ContextBoundScopeNodeParameters(mmcControlHost, ConsoleContainerDeclaration, _scopeNodeContext),
                                                        _profileManager,
                                                        this,
                                                        _profileName, GetType().Name);

            return new ScopeNodeResultPaneDescriptor(ReloadServers,
                                                     resultPaneContainer);
        }

        /// <summary>
        /// Reload server nodes from profile
        /// </summary>
        public void ReloadServers()
        {
            // The profile is looked up by name on every reload, and each member's ServerIdentity
            // yields one child node. The nodes are sorted by display name, so members whose nodes
            // are named "B" and "A" end up ordered "A", then "B".
            var servers = _profileManager.Find(_profileName).Members.Select(item=>item.ServerIdentity).Select(CreateMemberScopeNode);
            ReplaceChildren(servers.OrderBy(node=>node.DisplayName).ToArray());
        }

        public bool TryFindServerNode(string serverIdentity, out ScopeNode node)
        {
            // Candidates are top-level server nodes, top-level DAG nodes and server nodes one
            // level under each DAG node, with repeated entries removed by Union's default
            // equality. The as cast gives null whenever the result is not a ScopeNode.
            node = Children.OfType<ServerScopeNode>().Cast<IIdentifiableScopeNode>().Union(
                   Children.OfType<DagMembersScopeNode>().Cast<IIdentifiableScopeNode>()).Union(
                   Children.OfType<DagMembersScopeNode>().SelectMany(
                       dagServerNode => dagServerNode.Children.OfType<ServerScopeNode>()))
                   .GetScopeNode(serverIdentity) as ScopeNode;

            // True only when a matching node was found and it is a ScopeNode.
            return node != null;
        }

        private ScopeNode CreateMemberScopeNode(string memberName)
        {
            // The installation list is loaded again for each member, so a reload of a profile with
            // three members loads it three times.
            var serverInstallationList = _scopeNodeContext.ConfigurationManager().Load<IServerProductInstallationList3>();
            // A member is treated as a DAG when the installation list reports at least one cluster
            // member under that name.
            bool isDag = serverInstallationList.GetDagClusterMembers(memberName).Any();

            // The remove command is shared by both node kinds: it removes the server by member
            // name and is enabled only while the user is a product administrator.
            var removeCommand = new CommandSkeleton(
                () => _profileManager.RemoveServerFromProfile(memberName),
                () => _profileUserRoles.IsProductAdministrator);

            if (!isDag)
            {
                // Plain server nodes receive the identifier from the installation list entry, not
                // the raw member name.
                return new ServerScopeNode(
                serverInstallationList.GetServerByIdentifier(memberName).ServerIdentifier,
                    _profileUserRoles,
                    ConsoleContainerDeclaration,
                    ProfileCentralizationState.Absent,
                    removeCommand
                    );
            }

            // DAG nodes receive the member name directly, together with the scope node context.
            return new DagMembersScopeNode(
                memberName, 
                _profileUserRoles, 
                _scopeNodeContext, 
                ConsoleContainerDeclaration, 
                removeCommand);
        }
    }
}
