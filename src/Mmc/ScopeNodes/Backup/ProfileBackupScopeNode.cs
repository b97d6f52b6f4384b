/*
 * Supplies the profile-specific result pane for a backup scope node. The node reads the profile
 * backup presentation provider from its context once, at construction. When the base asks for a
 * result pane descriptor, the node builds a nested pane container and gives it that provider, the
 * control host, the console declaration, the context name, the server name and the node's runtime
 * type name. The nested container overrides the base factory hooks so that the pane's view, view
 * model and context loader are profile-specific, and all three share the same provider instance.
 */
namespace Renvilia.Containers.Mmc.ScopeNodes.Backup
{
    using Configuration.SecurityForExchange.Profiles;

    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Ui.Mmc;
    using Enterprise.Ui.Mmc.Presentation.ResultPane;

    using Ui.Mmc.Implementation.Controls.Backup.MVVM.View;
    using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel;
    using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.Utils;

    using Profiles;

    public sealed class ProfileBackupScopeNode : BackupScopeNode
    {
        /// <summary>
        /// Captured once, so every pane this node creates later uses the same provider instance.
        /// </summary>
        private readonly ProfileBackupPresentationProvider _profileBackupPresentationProvider;

        public ProfileBackupScopeNode(MmcConsoleContainer consoleContainerDeclaration,
            ProfileBoundServerNodeContext scopeNodeContext,
            ProfileCentralizationState profileCentralizationState,
            string serverName)
            : base(
                consoleContainerDeclaration,
                scopeNodeContext,
                profileCentralizationState,
                serverName)
        {
            // This body runs only after the base constructor has returned, so the field is still
            // unset while the base constructor executes.
            _profileBackupPresentationProvider = scopeNodeContext.ProfileBackupPresentationProvider();
        }

        protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(
            IMmcControlHost mmcControlHost,
            ILiteContainerContentManager container,
            IEagerObjectsInitializer objectsInitializer)
        {
            // A new container is built on each call. Because the class is sealed, GetType().Name
            // here is always "ProfileBackupScopeNode", which is passed as the scope node name.
            return new ScopeNodeResultPaneDescriptor(
                new ProfileResultPaneContainer(
                    container,
                    objectsInitializer,
                    new ContextBoundScopeNodeParameters(
                        mmcControlHost,
                        ConsoleContainerDeclaration,
                        ScopeNodeContext),
                    _profileBackupPresentationProvider,
                    ScopeNodeContext.ContextName,
                    ServerName,
                    GetType().Name));
        }

        private sealed class ProfileResultPaneContainer : ResultPaneContainer
        {
            /// <summary>
            /// Held here so the view-model and loader factories below can pass the profile provider
            /// on.
            /// </summary>
            private readonly ProfileBackupPresentationProvider _profileBackupPresentationProvider;

            public ProfileResultPaneContainer(
                ILiteContainerContentManager container,
                IEagerObjectsInitializer eagerObjectsInitializer,
                ContextBoundScopeNodeParameters parameters,
                ProfileBackupPresentationProvider backupPresentationProvider,
                string contextName,
                string serverName,
                string scopeNodeName)
                : base(
                    container,
                    eagerObjectsInitializer,
                    parameters,
                    backupPresentationProvider,
                    contextName,
                    serverName,
                    scopeNodeName)
            {
                _profileBackupPresentationProvider = backupPresentationProvider;
            }

            protected override string NodeNameForReactiveTests
            {
                // A fixed identifier that is the same whatever the context or server.
                get { return "Mmc.ProfileBackupNode"; }
            }

            protected override ContentPanePresenter CreatePaneContentTrigger()
            {
                return CommonContainerDeclaration.CreateFancyContentPaneTrigger();
            }

            protected override System.Windows.Controls.UserControl CreateFilteredBackupDataView()
            {
                // DataContext is assigned once, from whatever BackupDataViewModel() returns when
                // the view is created.
                return new ProfileFilteredBackupDataView { DataContext = BackupDataViewModel() };
            }

            protected override FilteredBackupDataViewModel CreateFilteredBackupDataViewModel()
            {
                // Combines the arguments supplied by the base with the provider shared by this
                // container.
                return new FilteredProfileBackupDataViewModel(
                    BackupDataViewModelArguments(),
                    _profileBackupPresentationProvider);
            }

            protected override BackupContextLoader CreateBackupContextLoader()
            {
                // The loader receives the base pane model and the console's synchronization
                // context together with the shared provider.
                return new ProfileBackupContextLoader(
                    _profileBackupPresentationProvider,
                    BackupPaneModel(),
                    ConsoleContainerDeclaration.SynchronizationContext());
            }
        }
    }
}
