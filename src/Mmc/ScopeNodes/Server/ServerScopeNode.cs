/*
 * Builds the console scope node for one server. A per-node lite container registers lazy
 * singletons for the remote service proxies, the configuration manager, the testers and the child
 * scope nodes, and most of them are reached through the provider obtained for the server name.
 * Many of the registered lambdas read fields that are assigned later in the same constructor. This
 * works only because the fields are read when a singleton is first resolved, not when it is
 * registered. After registration the container is told it is complete, and the child nodes are
 * built according to the user's roles. The nested ResultPaneContainer wires up the dashboard pane,
 * and deleting the node disposes the whole container.
 */
namespace Renvilia.Containers.Mmc.ScopeNodes.Server {
  #region Directives

  using System;
  using System.Collections.Generic;
  using System.Windows;
  using System.Windows.Input;
  using BackupServices.ClientFacade;
  using Common.Configuration.BigListStorage;
  using Common.Dashboard;
  using Common.Emailing;
  using Common.Scheduling;
  using Common.Scheduling.Antispam;
  using Configuration.SecurityForExchange;
  using Configuration.SecurityForExchange.Profiles;
  using Configuration.SecurityForExchange.Protection;
  using Enterprise.Common;
  using Enterprise.Common.Collections;
  using Enterprise.Common.Licensing;
  using Enterprise.Common.LiteContainer;
  using Enterprise.Common.LiteContainer.EagerInitialization;
  using Enterprise.Common.Localizing;
  using Enterprise.Common.Services;
  using Enterprise.Common.Threading;
  using Enterprise.Configuration;
  using Enterprise.Configuration.UpdateNotifications;
  using Enterprise.Licensing;
  using Enterprise.Ksc.Integration;
  using Enterprise.Scheduling.Remote;
  using Enterprise.Ui.Mmc;
  using Enterprise.Ui.Mmc.Api;
  using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
  using Enterprise.Ui.Mmc.Presentation.ResultPane;
  using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
  using Enterprise.Ui.Mmc.Presentation.ViewModel;
  using Enterprise.Updater.Tasks;
  using Microsoft.ManagementConsole;
  using ScopeNodes.Backup;
  using ScopeNodes.Licensing;
  using ScopeNodes.Notifications;
  using ScopeNodes.Profiles;
  using ScopeNodes.Protection;
  using ScopeNodes.Reports;
  using ScopeNodes.Settings;
  using ScopeNodes.Update;
  using Ui.Mmc.Implementation.Configuration;
  using Ui.Mmc.Implementation.Controls.Backup.MVVM.View;
  using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel;
  using Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel;
  using Ui.Mmc.Implementation.Nodes.Dashboard.View;
  using Ui.Mmc.Implementation.Nodes.Dashboard.ViewModel;
  using Ui.Mmc.Implementation.ViewModel.Features;

  #endregion

  /// <summary>
  ///   Узел консоли, соответствующий серверу сети
  /// </summary>
  public sealed class ServerScopeNode : ProductScopeNodeBase, IIdentifiableScopeNode {
    #region Constants and fields

    /// <summary>
    /// Lazily yields the remote provider for this server. Every GetService call in the constructor
    /// goes through it, so it must be assigned before any of those singletons is first resolved.
    /// </summary>
    private readonly Func<IProvider> _watchdogWcfServiceWrapperFactory;
    /// <summary>
    /// Created per node and named after the type; it owns every singleton registered in the
    /// constructor and is disposed in OnDelete.
    /// </summary>
    private readonly ILiteContainer _container;
    /// <summary>
    /// Shared by all child scope nodes. It is built before most of the Func fields below are
    /// assigned, so everything it receives must stay deferred.
    /// </summary>
    private readonly IConfigurableBoundScopeNodeContext _scopeNodeContext;
    private readonly Func<IDashboardDataProvider> _dashboardDataProvider;
    private readonly Func<SubsetUpdatingNotifier> _subsetStatusNotifierRemote;
    private readonly Func<RemoteOperationTester> _remoteOperationTester;
    private readonly Func<IExchangeWebServiceTester> _exchangeWebServiceTester;
    private readonly Func<ProtectionScopeNode> _protectionScopeNode;
    private readonly Func<NotificationsScopeNode> _notificationsScopeNode;
    private readonly Func<BackupScopeNode> _backupScopeNode;
    private readonly Func<SettingsScopeNode> _settingsScopeNode;
    private readonly Func<LicensingScopeNode> _licensingScopeNode;
    private readonly Func<UpdateScopeNode> _updateScopeNode;
    private readonly Func<ServerReportsScopeNode> _reportsScopeNode;
    /// <summary>
    /// Resolved eagerly through the eager objects initializer rather than on first request from
    /// other code.
    /// </summary>
    private readonly Func<MmcSubsetsPeriodicReloader> _mmcSubsetsPeriodicReloader;

    /// <summary>
    /// Decides which child nodes are added and is also handed to the dashboard view model.
    /// </summary>
    private readonly IProductUserRoles _productUserRoles;

    #endregion

    #region Constructors and destructors

    /// <summary>
    ///   Создает новый узел. 
    /// </summary>
    public ServerScopeNode(string serverName, IProductUserRoles productUserRoles, MmcConsoleContainer consoleContainerDeclaration, ProfileCentralizationState profileCentralizationState)
      : base(consoleContainerDeclaration, false) {
      {
        // Because UniqueName returns DisplayName, the server name also identifies the node.
        DisplayName = serverName;
        _productUserRoles = productUserRoles;
        ImageIndex = 1;

        SelectedImageIndex = 1;

        HelpTopicId = "ServerNode_General";
        EnabledStandardVerbs = StandardVerbs.Refresh;

        // Each server node gets its own container, so disposing one node's container leaves other
        // servers untouched.
        _container = consoleContainerDeclaration.LiteContainerFactory().CreateContainer(GetType().Name);
      
        // Collects factories that must be resolved without waiting for a consumer; only the
        // periodic reloader is added here.
        var eagerObjectsInitializer = new EagerObjectsInitializer(_container);

        // At this point _watchdogWcfServiceWrapperFactory is still null. The lambda reads the
        // field only when the singleton is resolved, which happens after the field is assigned
        // below.
        Func<IServerBackupPresentation> backupPresentation = _container.RegisterSingleton(() => _watchdogWcfServiceWrapperFactory().GetService<IServerBackupPresentation>());

        // важно что конфигурация инитится не в конструкторе а при первом обращении к функции. Может долго выполняться.
        Func<IConfigurationManager> serverConfigurationFunc = _container.RegisterSingleton(
          () => consoleContainerDeclaration.RemoteConfigurationManagerFactory().GetConfigurationManager(serverName, _subsetStatusNotifierRemote()));

        // Combines the Exchange web service tester, the remote operation tester and the resource
        // provider. The two tester fields are read only when this singleton is first requested.
        Func<ExchangeWebServiceSettingsTester> exchangeWebServiceSettingsTester = _container.RegisterSingleton(() => new ExchangeWebServiceSettingsTester(_exchangeWebServiceTester(), _remoteOperationTester(), consoleContainerDeclaration.CommonContainer.ResourceProvider()));

        // These three task managers come from the same remote provider and differ only in the
        // service interface requested.
        Func<IRemoteTaskManager> updatingRemoteTaskManager = _container.RegisterSingleton(() => _watchdogWcfServiceWrapperFactory().GetService<IRemoteTaskManager>());
        Func<IAntivirusBackgroundScanningRemoteTaskManager> backgroundScanningRemoteTaskManager = _container.RegisterSingleton(() => _watchdogWcfServiceWrapperFactory().GetService<IAntivirusBackgroundScanningRemoteTaskManager>());
        Func<IAntivirusOnDemandScanningRemoteTaskManager> onDemandScanningRemoteTaskManager = _container.RegisterSingleton(() => _watchdogWcfServiceWrapperFactory().GetService<IAntivirusOnDemandScanningRemoteTaskManager>());

        // Combines the remote big-list modifier service with the serializer provider and the
        // subset type manager of the console container.
        Func<ClientSideBigListSubsetModifierFactory> bigListSubsetModifierFactory = _container.RegisterSingleton(
          () => new ClientSideBigListSubsetModifierFactory(_watchdogWcfServiceWrapperFactory().GetService<ITransportBigListSubsetModifier>(), consoleContainerDeclaration.CommonContainer.XmlSerializerProvider(), consoleContainerDeclaration.SubsetTypeManager()));

        // Fields that are still unassigned are passed as wrapping lambdas such as () =>
        // _subsetStatusNotifierRemote(). Passing the field itself would hand over its current null
        // value, whereas a lambda reads the field when it is called. The update node is supplied
        // for two parameters of the navigation manager factory.
        _scopeNodeContext = new ServerBoundScopeNodeContext(serverName, serverConfigurationFunc, () => _subsetStatusNotifierRemote(), () => exchangeWebServiceSettingsTester(), updatingRemoteTaskManager, backgroundScanningRemoteTaskManager, onDemandScanningRemoteTaskManager,
                                                              () => new ServerBackupPresentationProvider(backupPresentation()), () => new ResultPaneNavigationManagerFactory(_licensingScopeNode(), _updateScopeNode(), _updateScopeNode(), _protectionScopeNode(), _settingsScopeNode(), consoleContainerDeclaration.RootNode().ProfileListScopeNode()), () => bigListSubsetModifierFactory());

        // The provider is looked up by serverName, so every remote service of this node talks to
        // that one server.
        _watchdogWcfServiceWrapperFactory = _container.RegisterSingleton(() => ConsoleContainerDeclaration.RemoteProviderFactory().GetProvider(serverName));

        _dashboardDataProvider = _container.RegisterSingleton(() => _watchdogWcfServiceWrapperFactory().GetService<IDashboardDataProvider>());

        // Two services from the same provider, licensing and licensing status, are merged into one
        // wrapper and passed to the licensing node.
        _licensingScopeNode = _container.RegisterSingleton(() => {
          return new LicensingScopeNode(consoleContainerDeclaration, _scopeNodeContext, () => new LicensingProviderWithAdditionalStatusProviderWrapper(_watchdogWcfServiceWrapperFactory().GetService<ILicensingProvider>(), _watchdogWcfServiceWrapperFactory().GetService<ILicensingStatusProvider>()), profileCentralizationState, "");
        });

        _updateScopeNode = _container.RegisterSingleton(() => new UpdateScopeNode(consoleContainerDeclaration, _scopeNodeContext, profileCentralizationState));

        _reportsScopeNode = _container.RegisterSingleton(() => new ServerReportsScopeNode(consoleContainerDeclaration, _scopeNodeContext, ConsoleContainerDeclaration.RemoteProviderFactory(), serverName));

        // The same notifier instance goes to the configuration manager, the scope node context and
        // the periodic reloader.
        _subsetStatusNotifierRemote = _container.RegisterSingleton(() => new SubsetUpdatingNotifier());

        _remoteOperationTester = _container.RegisterSingleton(() => new RemoteOperationTester(consoleContainerDeclaration.UserNotifier(), consoleContainerDeclaration.TrackableAsyncOperationPerformer()));

        _exchangeWebServiceTester = _container.RegisterSingleton(() => _watchdogWcfServiceWrapperFactory().GetService<IExchangeWebServiceTester>());

        _protectionScopeNode = _container.RegisterSingleton(() => new ProtectionScopeNode(consoleContainerDeclaration, _scopeNodeContext, profileCentralizationState));

        _notificationsScopeNode = _container.RegisterSingleton(() => new NotificationsScopeNode(consoleContainerDeclaration, _scopeNodeContext, profileCentralizationState));

        _backupScopeNode = _container.RegisterSingleton(() => new BackupScopeNode(consoleContainerDeclaration, _scopeNodeContext, profileCentralizationState, serverName));

        _settingsScopeNode = _container.RegisterSingleton(() => new SettingsScopeNode(consoleContainerDeclaration, _scopeNodeContext, profileCentralizationState, ""));

        // The reloader is built over the shared subset notifier, so it works on the same instance
        // the configuration manager receives.
        _mmcSubsetsPeriodicReloader = _container.RegisterSingleton(() => new MmcSubsetsPeriodicReloader(_subsetStatusNotifierRemote(), consoleContainerDeclaration.DelayedJobExecuter()));
        eagerObjectsInitializer.Add(() => _mmcSubsetsPeriodicReloader() /* it will use DelayedJobExecuter */);

      }
      // All registrations above must be finished before this call. AddChildNodes, which runs next,
      // resolves the child node singletons.
      _container.OnProvidersRegistrationIsComplete();
      // Building the children resolves their factories, and those capture _scopeNodeContext, which
      // has been assigned by now.
      AddChildNodes(profileCentralizationState);
    }

    /// <summary>
    ///   Создает новый узел. 
    /// </summary>
    public ServerScopeNode(string serverName, IProductUserRoles productUserRoles, MmcConsoleContainer consoleContainerDeclaration, ProfileCentralizationState profileCentralizationState, ICommand removeServer)
      : this(serverName, productUserRoles, consoleContainerDeclaration, profileCentralizationState) {
      // A central node offers the remove-server text. Any other state offers the
      // remove-from-profile text, and both descriptions include the server name.
      string description = profileCentralizationState == ProfileCentralizationState.CentralNode ? EnterpriseResourcesStringsResourceProviderHelper.GetString_RemoveServerDescription(consoleContainerDeclaration.CommonContainer.ResourceProvider(), serverName)
                                                                                                : EnterpriseResourcesStringsResourceProviderHelper.GetString_RemoveServerFromProfileDescription(consoleContainerDeclaration.CommonContainer.ResourceProvider(), serverName);
      string displayName = profileCentralizationState == ProfileCentralizationState.CentralNode ? EnterpriseResourcesStringsResourceProviderHelper.GetString_RemoveServer(consoleContainerDeclaration.CommonContainer.ResourceProvider()) : EnterpriseResourcesStringsResourceProviderHelper.GetString_RemoveServerFromProfile(consoleContainerDeclaration.CommonContainer.ResourceProvider());

      // Runs after the chained constructor, so the removal action is added once the node and its
      // children already exist.
      AddActionsPaneItem(removeServer, displayName, description, (int)RenviliaImagesIndexes.RemoveServer, consoleContainerDeclaration.ErrorPresenter());
    }

    /// <summary>
    ///   Создает новый узел. 
    /// </summary>
    public ServerScopeNode(string serverName, MmcConsoleContainer consoleContainerDeclaration, ProfileCentralizationState profileCentralizationState, ICommand removeServer)
      : this(serverName, consoleContainerDeclaration.ProductUserRoles(), consoleContainerDeclaration, profileCentralizationState, removeServer) {
    }

    #endregion


    #region IIdentifiableScopeNode Members

    /// <summary>
    ///   Описывает путь подузла.
    /// </summary>
    public string UniqueName {
      // Returns the server name set as DisplayName in the constructor.
      get { return DisplayName; }
    }

    #endregion

    #region Methods

    /// <summary>
    ///   Создает дескриптор панели результатов.
    /// </summary>
    protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(IMmcControlHost mmcControlHost, ILiteContainerContentManager container, IEagerObjectsInitializer objectsInitializer) {
      // The result pane is bound to the same context that the child nodes share.
      var parameters = new ContextBoundScopeNodeParameters(mmcControlHost, ConsoleContainerDeclaration, _scopeNodeContext);
      // Resolving these singletons here creates the dashboard provider and the child nodes if they
      // do not exist yet. The pane container therefore receives the same node instances that
      // appear in the tree.
      var content = new ResultPaneContainer(_productUserRoles, container, objectsInitializer, parameters, _dashboardDataProvider(), _licensingScopeNode(), _updateScopeNode(), _protectionScopeNode(), _settingsScopeNode(), ConsoleContainerDeclaration.RootNode().ProfileListScopeNode(), GetType().Name);

      // The refresh delegate handed to the descriptor is content.RefreshData, wrapped through
      // Weak.Action.
      var paneRefreshDelegate = Weak.Action(content.RefreshData);

      return new ScopeNodeResultPaneDescriptor(paneRefreshDelegate, content);
    }

    /// <summary>
    ///   Выгружает весь контейнер при выгрузке этого узла
    /// </summary>
    /// <param name="status"> статус удаления </param>
    protected override void OnDelete(SyncStatus status) {
      base.OnDelete(status);
      // The base deletion runs first, and then the node's container and every singleton registered
      // in it are released.
      _container.Dispose();
    }

    private void AddChildNodes(ProfileCentralizationState profileCentralizationState) {
      Children.AddRange(BuildChildNodeList(profileCentralizationState));
    }

    private ScopeNode[] BuildChildNodeList(ProfileCentralizationState profileCentralizationState) {
      var nodes = new List<ScopeNode>();
      // Any one of the three roles is enough to see the settings-related nodes.
      bool hasSettingsDataAccess = _productUserRoles.IsAvSecurityOfficer || _productUserRoles.IsProductAdministrator || _productUserRoles.IsProfileAdministrator;

      nodes.AddConditional(_protectionScopeNode(), hasSettingsDataAccess);
      nodes.AddConditional(_updateScopeNode(), hasSettingsDataAccess);
      nodes.AddConditional(_notificationsScopeNode(), hasSettingsDataAccess);
      nodes.AddConditional(_backupScopeNode(), hasSettingsDataAccess);
      // Reports are also shown to an antivirus operator, but never on a debtor node. For example,
      // a user who is only an operator on a central node gets hasSettingsDataAccess false and
      // IsAvOperator true. With a state that is not DebtorNode, only the reports node is added.
      nodes.AddConditional(_reportsScopeNode(), (hasSettingsDataAccess || _productUserRoles.IsAvOperator) && profileCentralizationState != ProfileCentralizationState.DebtorNode);
      nodes.AddConditional(_settingsScopeNode(), hasSettingsDataAccess);
      nodes.AddConditional(_licensingScopeNode(), hasSettingsDataAccess);

        // The array order becomes the child order: protection, update, notifications, backup,
        // reports, settings, licensing. Each node factory is invoked as an argument before
        // AddConditional runs, so every child node is created even when it is not added.
        return nodes.ToArray();
    }

    #endregion

    #region Nested type: ResultPaneContainer

    /// <summary>
    /// Declares the dashboard result pane: its view, its view model with persisted state, the
    /// content trigger and periodic refreshing, all registered in the container passed in.
    /// </summary>
    private sealed class ResultPaneContainer: ResultPaneContainerDeclarationBase {
      private readonly Func<DashboardView> _dashboardPane;
      private readonly Func<ContentPanePresenter> _paneContentTrigger;
      private readonly Func<FeaturesViewModel> _featuresViewModel;
      private readonly Func<DashboardViewModel> _dashboardPaneViewModel;
      private readonly ResultPaneCommonProfilesAwareContainerDeclaration _common;

      public ResultPaneContainer(IProductUserRoles productUserRoles, ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, ContextBoundScopeNodeParameters parameters, IDashboardDataProvider dashboardDataProvider, LicensingScopeNode licensingScopeNode, UpdateScopeNode updateScopeNode, ProtectionScopeNode protectionScopeNode, SettingsScopeNode settingsScopeNode, ProfileListScopeNode profilesScopeNode, string scopeNodeName)

        : base(scopeNodeName) {
        MmcConsoleContainer consoleContainer = parameters.ConsoleContainerDeclaration;

        // The pane and trigger are passed as lambdas because _dashboardPane and
        // _paneContentTrigger are assigned later in this constructor.
        _common = new ResultPaneCommonProfilesAwareContainerDeclaration(container, eagerObjectsInitializer, parameters, () => _dashboardPane(), () => _paneContentTrigger(),
                                                                        () => ResultPaneSettings.CreateHeaderless(""), scopeNodeName, true);

        // The first argument returns the field itself, so the registration can reach the resulting
        // Func. The Model property of the features view model is persisted.
        _featuresViewModel = _common.RegisterSingletonWithPersistenceManager(() => _featuresViewModel, persistenceManager => new FeaturesViewModel(),
                                                                             (configurer, item) => configurer.AddPersistedProperty(() => item.Model));

        // Besides persisting ServerInformationSubset and DeploymentInformation, this gives the
        // view model its own navigation manager over the nodes resolved by the outer node, again
        // with the update node passed twice.
        _dashboardPaneViewModel = _common.RegisterSingletonWithPersistenceManager(() => _dashboardPaneViewModel, persistenceManager => new DashboardViewModel(consoleContainer.CommonContainer.ResourceProvider(), consoleContainer.CommonContainer.RegionalSettingsCulture().DateTimeFormat, dashboardDataProvider,
                                                                                                                                                         consoleContainer.UiJobExecuter(), new ResultPaneNavigationManager(parameters.MmcControlHost, licensingScopeNode, updateScopeNode, updateScopeNode, protectionScopeNode, settingsScopeNode, profilesScopeNode), productUserRoles, consoleContainer.AntivirusBasesStateCalculator(),
                                                                                                                                                         consoleContainer.AntispamBasesStateCalculator()),
                                                                                  (configurer, item) => configurer.AddPersistedProperty(() => item.ServerInformationSubset, true).AddPersistedProperty(() => item.DeploymentInformation, true));

        // When the pane loads, data is loaded through the dashboard view model's loader, which
        // resolves that view model.
        _common.SetupOnPaneLoad(() => _dashboardPaneViewModel().DashboardDataLoader);

        // Resolving the view also resolves its view model through DataContext.
        _dashboardPane = container.RegisterSingleton(() => new DashboardView() { DataContext = _dashboardPaneViewModel() });

        _paneContentTrigger = container.RegisterSingleton(_common.CreatePlainContentPaneTrigger);

        // Registered as an eager action, so automatic refreshing with error indication is set up
        // with a one-minute period, that is every 60 seconds.
        eagerObjectsInitializer.Add(() => { _common.PaneRefresher().SetupAutomaticPageRefreshWithErrorIndication(TimeSpan.FromMinutes(1)); });

        // The control exposed as this container's result pane comes from the common declaration.
        ResultPane = _common.ResultPaneControl;
      }

      public void RefreshData() {
        // Serves as the outer node's refresh delegate and starts an asynchronous refresh through
        // the common refreshing manager.
        _common.ResultPaneRefreshingManager().AsyncRefresh();
      }
    }

    #endregion
  }
}
