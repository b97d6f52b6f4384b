/*
 * Shows the members of one DAG cluster in the management console: each member server becomes a
 * child scope node, and a result pane lists them. The constructor builds a per-node container,
 * registers a lazily created members enumerator, adds a remove action, closes registration and
 * then loads the children. ReloadServers asks the enumerator for the cluster's member names,
 * builds one server node per name sorted by display name, and swaps them in. The result pane
 * descriptor reuses ReloadServers as its refresh callback. The nested result pane container binds
 * a toolbar list view to a view model that uses this node to find server nodes.
 */
using Enterprise.Common;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
using Renvilia.Containers.Mmc.ScopeNodes.Server;
using Microsoft.ManagementConsole;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList;
using Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList.View;
using Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList.ViewModel;
using Configuration.SecurityForExchange.ExchangeServer;
using Configuration.SecurityForExchange.Profiles;

namespace Renvilia.Containers.Mmc.ScopeNodes.DAG
{
    public sealed class DagMembersScopeNode : ProductScopeNodeBase, IIdentifiableScopeNode, IServerListNavigator
    {
        private readonly IProductUserRoles _productUserRoles;
        private readonly IScopeNodeContext _scopeNodeContext;
        private readonly Func<DagMembersEnumerator> _dagMembersEnumerator;
        public DagMembersScopeNode(string dagClusterName, IProductUserRoles productUserRoles, IScopeNodeContext scopeNodeContext, MmcConsoleContainer consoleContainerDeclaration, ICommand removeDag)
            : base(consoleContainerDeclaration, false)
        {
            ILiteContainer scopeNodeContainer = CreateScopeNodeContainer();

            // The factory reads _scopeNodeContext, which is only assigned further down, so the
            // enumerator must not be built before that assignment. Its first use is the
            // ReloadServers call at the end of the constructor.
            _dagMembersEnumerator = scopeNodeContainer.RegisterSingleton(() => new DagMembersEnumerator(_scopeNodeContext.ConfigurationManager()));

            _productUserRoles = productUserRoles;
            _scopeNodeContext = scopeNodeContext;

            DisplayName = dagClusterName;
            ImageIndex = 1;
            SelectedImageIndex = 1;
            HelpTopicId = "DAGServerListNode_General";
            EnabledStandardVerbs = StandardVerbs.Refresh;

            AddActionsPaneItem(
                removeDag,
                consoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_Profile_DeleteDag(),
                consoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_Profile_DeleteDagDescription(),
                (int)RenviliaImagesIndexes.RemoveServer,
                consoleContainerDeclaration.ErrorPresenter());

            // Called after every registration on this container and before ReloadServers resolves
            // the enumerator from it.
            scopeNodeContainer.OnProvidersRegistrationIsComplete();

            ReloadServers();
        }

        #region IIdentifiableScopeNode

        public string UniqueName
        {
            // The cluster name doubles as the identity, so a navigator above this node can look it
            // up by DAG name.
            get { return DisplayName; }
        }

        #endregion IIdentifiableScopeNode

        #region IServerListNavigator

        public bool TryFindServerNode(string serverIdentity, out ScopeNode node)
        {
            // Only direct children that implement IIdentifiableScopeNode are searched, and names
            // are compared ordinally ignoring case, so "MBX01" finds a child named "mbx01". The
            // first match wins. Node is null, and false is returned, when nothing matches or the
            // match is not a ScopeNode.
            node = Children.OfType<IIdentifiableScopeNode>()
                .FirstOrDefault(server => server.UniqueName.Equals(serverIdentity, StringComparison.OrdinalIgnoreCase)) as ScopeNode;
            return node != null;
        }

        #endregion IServerListNavigator

        protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(
            IMmcControlHost mmcControlHost, 
            ILiteContainerContentManager container, 
            IEagerObjectsInitializer objectsInitializer)
        {
            // Passing ReloadServers makes a refresh of the result pane rebuild the child server
            // nodes as well.
            return new ScopeNodeResultPaneDescriptor(
                ReloadServers,
                new ResultPaneContainer(
                    DisplayName, 
                    container, 
                    objectsInitializer, 
                    new ContextBoundScopeNodeParameters(mmcControlHost, ConsoleContainerDeclaration, _scopeNodeContext),
                    this,
                    mmcControlHost,
                    ConsoleContainerDeclaration.CommonContainer.ResourceProvider(),
                    GetType().Name));
        }

        private void ReloadServers()
        {
            // Each reload discards the current children and creates fresh nodes for every member;
            // existing nodes are not updated in place.
            ReplaceChildren(CreateServerNodes(DisplayName, _productUserRoles, ConsoleContainerDeclaration, _dagMembersEnumerator()));
        }

        private IEnumerable<ScopeNode> CreateServerNodes(
            string dagClusterName, 
            IProductUserRoles productUserRoles, 
            MmcConsoleContainer consoleContainerDeclaration, 
            DagMembersEnumerator dagMembersEnumerator)
        {
            // Only the member lookup runs here; the Select and OrderBy run when ReplaceChildren
            // enumerates the result. Members "EX02" and "EX01" come out as EX01 then EX02. Every
            // node starts as UnknownOrNotCentralized whatever its real state.
            return dagMembersEnumerator.ListMembersOfDagCluster(dagClusterName)
                .Select<string, ScopeNode>(
                    serverIdentifier => new ServerScopeNode(
                        serverIdentifier, 
                        productUserRoles, 
                        consoleContainerDeclaration, 
                        ProfileCentralizationState.UnknownOrNotCentralized))
                .OrderBy(node => node.DisplayName);
        }

        private class ResultPaneContainer : ResultPaneContainerDeclarationBase
        {
            private readonly Func<ContentPanePresenter> _paneContentTrigger;
            private readonly Func<ServerListWithToolbar> _dagMembersPane;
            private readonly Func<DagMemberListViewModel> _serverListViewModel;
            public ResultPaneContainer(
                string dagClusterName,
                ILiteContainerContentManager container,
                IEagerObjectsInitializer eagerObjectsInitializer,
                ContextBoundScopeNodeParameters parameters,
                IServerListNavigator serverListNavigator,
                IMmcControlHost mmcControlHost,
                IResourceProvider resourceProvider,
                string scopeNodeName)
                : base(scopeNodeName)
            {
                // The pane and trigger lambdas read fields that are assigned only after this
                // statement, so they must not be invoked until the constructor finishes. Earlier
                // they would hit null delegates.
                ResultPaneCommonProfilesAwareContainerDeclaration common =
                    new ResultPaneCommonProfilesAwareContainerDeclaration(
                        container,
                        eagerObjectsInitializer,
                        parameters,
                        () => _dagMembersPane(),
                        () => _paneContentTrigger(),
                        () => ResultPaneSettings.CreateHeaderless(String.Empty),
                        scopeNodeName,
                        false);

                _paneContentTrigger = container.RegisterSingleton(common.CreateFancyContentPaneTrigger);

                // The first lambda hands back the field holding this singleton's accessor. The
                // configurer marks the view model's ServerProductInstallationList as a persisted
                // property.
                _serverListViewModel =
                    common.RegisterSingletonWithPersistenceManager<DagMemberListViewModel, DagMemberListViewModel>(
                        () => _serverListViewModel,
                        _ => new DagMemberListViewModel(dagClusterName, serverListNavigator, mmcControlHost, resourceProvider),
                        (configurer, item) =>
                        {
                            configurer.AddPersistedProperty(() => item.ServerProductInstallationList, true);
                        });

                // The view and its view model are both created on first request, and the view
                // takes the view model as its DataContext.
                _dagMembersPane = container.RegisterSingleton(() => new ServerListWithToolbar { DataContext = _serverListViewModel() });

                // The result pane control is resolved from the common declaration each time the
                // delegate is called.
                ResultPane = () => common.ResultPaneControl();
            }
        }
    }
}
