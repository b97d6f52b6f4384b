/*
 * Builds the console's root node. Its constructor registers singleton factories for the add and
 * remove server actions, the logger command, the server connection manager and its parameters, the
 * connection wizard and the profile list node, and then fills the node tree and the actions pane.
 * Users without product access get no child nodes, no restored servers and no add server action,
 * only the logger command. The nested ResultPaneContainer gives the root pane view model the same
 * manager factory and remove action, so the result pane and the actions pane work on one set of
 * connections.
 */
using Renvilia.Containers.Mmc.ScopeNodes.Profiles;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.Controls;
using Enterprise.Ui.Mmc.Presentation.MmcActions;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
using Enterprise.Ui.Mmc.Presentation.View;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Renvilia.Containers.Mmc.ScopeNodes.Server;
using Microsoft.ManagementConsole;
using System;



namespace Renvilia.Containers.Mmc.ScopeNodes.Root
{
	public sealed class RootScopeNode : ProductScopeNodeBase
	{
		private readonly Func<MmcAction> _removeServer;
		private readonly Func<ServerConnectionWizardHost> _serverConnectionWizard;
		private readonly Func<RenviliaServerConnectionManagerParameters> _renviliaServerConnectionManagerParameters;
		private readonly IScopeNodeContext _scopeNodeContext;

		public Func<RenviliaServerConnectionManager> ServerConnectionManager { get; private set; }

		public Func<ProfileListScopeNode> ProfileListScopeNode { get; private set; }

		public RootScopeNode(MmcConsoleContainer consoleContainerDeclaration, IScopeNodeContext scopeNodeContext)
			: base(consoleContainerDeclaration, false)
		{
			var container = CreateScopeNodeContainer();

			_scopeNodeContext = scopeNodeContext;

			DisplayName = consoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_Common_ProductName();
			ImageIndex = 0;
			SelectedImageIndex = 0;
			
			HelpTopicId="RootNode_General";

			// The command's lambda looks up ServerConnectionManager only when the command runs, so
			// it does not matter that the property is assigned further down.
			var addServerCommand = container.RegisterSingleton(() => new MmcAction
				{
					DisplayName = consoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_RootPane_AddServer(),
					Description = consoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_RootPane_AddServerDescription(),
					ImageIndex = (int) RenviliaImagesIndexes.AddServer,
					Command = new CommandSkeleton(() => ServerConnectionManager().CreateConnection()),
					ErrorPresenter = consoleContainerDeclaration.ErrorPresenter()
				});

			var loggerManagingCommand =container.RegisterSingleton(() => new LoggerManagingCommand(
				consoleContainerDeclaration.CommonContainer.ResourceProvider(),
				consoleContainerDeclaration.LocalStorage()));

			// This factory reads _serverConnectionWizard, which is assigned further down, so it
			// must not be invoked before that assignment. Any use of it by the constructor comes
			// through BuildNodeTree, after every registration.
			_renviliaServerConnectionManagerParameters = container.RegisterSingleton(() => new RenviliaServerConnectionManagerParameters(
				consoleContainerDeclaration.UserNotifier(),
				consoleContainerDeclaration.CommonContainer.ResourceProvider(),
				serverName => new ServerScopeNode(serverName, consoleContainerDeclaration, Configuration.SecurityForExchange.Profiles.ProfileCentralizationState.Idle, new CommandSkeleton(() => ServerConnectionManager().RemoveConnection(serverName)) ),
				consoleContainerDeclaration.ConfirmationRequester(),
				_serverConnectionWizard(),
				this, consoleContainerDeclaration.LocalStorage()));

			ServerConnectionManager = container.RegisterSingleton(() => new RenviliaServerConnectionManager(_renviliaServerConnectionManagerParameters()));

			_serverConnectionWizard = container.RegisterSingleton(() => new ServerConnectionWizardHost(
				consoleContainerDeclaration.DialogPresenter(), consoleContainerDeclaration.HelpExecuter(), consoleContainerDeclaration.CommonContainer.ResourceProvider(), consoleContainerDeclaration.AdObjectPicker()));

			_removeServer = container.RegisterSingleton(() => new MmcAction
				{
					DisplayName = consoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_RootPane_Remove(),
					Description = consoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_RootPane_RemoveServerDescription(consoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_Common_ProductName()),
					ImageIndex = (int) RenviliaImagesIndexes.RemoveServer,
					Command = new CommandSkeleton(() =>ServerConnectionManager().RemoveConnection()),
					ErrorPresenter = consoleContainerDeclaration.ErrorPresenter()
				});

			ProfileListScopeNode = container.RegisterSingleton(()=> new ProfileListScopeNode(ConsoleContainerDeclaration));

			container.OnProvidersRegistrationIsComplete();

			// Both steps call the registered factories, so they run only after
			// OnProvidersRegistrationIsComplete.
			BuildNodeTree(consoleContainerDeclaration);

			BuildActionPane(consoleContainerDeclaration, addServerCommand(), loggerManagingCommand());
		}

		protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(IMmcControlHost mmcControlHost,
			ILiteContainerContentManager container, IEagerObjectsInitializer objectsInitializer)
		{
			// Hands the result pane the factories rather than instances of the remove action and
			// the manager. Because the class is sealed, GetType().Name always gives
			// "RootScopeNode" as the scope node name.
			return new ScopeNodeResultPaneDescriptor(new ResultPaneContainer(container, objectsInitializer,
				new ContextBoundScopeNodeParameters(mmcControlHost, ConsoleContainerDeclaration, _scopeNodeContext), _removeServer, ServerConnectionManager,
				GetType().Name));
		}

		private void BuildNodeTree(MmcConsoleContainer consoleContainerDeclaration)
		{
			// Without user access the root gets no children, and the stored servers are not
			// loaded.
			if (!consoleContainerDeclaration.ProductUserRoles().HasUserAccess())
			{
				return;
			}

			// The profile list is added before LoadServers runs, so it comes ahead of any server
			// nodes.
			Children.Add(ProfileListScopeNode());

			ServerConnectionManager().LoadServers();
		}

		private void BuildActionPane(MmcConsoleContainer consoleContainerDeclaration, MmcAction addServerCommand, LoggerManagingCommand loggerManagingCommand)
		{
			if (consoleContainerDeclaration.ProductUserRoles().HasUserAccess())
			{
				ActionsPaneItems.Add(addServerCommand.ToActionPaneItem());
			}

			// The logger command is added whatever roles the user holds.
			ActionsPaneItems.Add(loggerManagingCommand.Action.ToActionPaneItem());
		}

		private sealed class ResultPaneContainer : ResultPaneContainerDeclarationBase
		{
			private readonly Func<RootPaneViewModel> _rootPaneViewModel;
			private readonly Func<RootPane> _rootNodePane;
			private readonly Func<ContentPanePresenter> _paneContentTrigger;

			public ResultPaneContainer(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer,
				ContextBoundScopeNodeParameters parameters, Func<MmcAction> removeServer, Func<RenviliaServerConnectionManager> serverConnectionManager,
				string scopeNodeName)
				: base(scopeNodeName)
			{
				var common = parameters.ConsoleContainerDeclaration.CommonContainer;

				// The first two arguments wrap the fields in lambdas because _rootNodePane and
				// _paneContentTrigger are still null at this point. The lambdas read the fields
				// only when they are invoked.
				var resultPaneCommon = new ResultPaneCommonContainerDeclaration(container, eagerObjectsInitializer, parameters,
					() => _rootNodePane(),
					() => _paneContentTrigger(),
					() => ResultPaneSettings.CreateTopless(common.ResourceProvider().GetString_Common_ProductName()), scopeNodeName, false, true);

				_rootNodePane = container.RegisterSingleton(() => new RootPane {DataContext = _rootPaneViewModel()});
				_paneContentTrigger = container.RegisterSingleton(resultPaneCommon.CreateFancyContentPaneTrigger);

				_rootPaneViewModel = container.RegisterSingleton(() =>
					new RootPaneViewModel(common.ResourceProvider(), parameters.ConsoleContainerDeclaration.ProductUserRoles())
						{
							MmcControlHost = parameters.MmcControlHost,
							ServerConnectionManager = serverConnectionManager(),
							ServerNodeContainer = serverConnectionManager(),
							VersionInfo = common.ResourceProvider().GetString_Server_GeneralVersion() + common.ProductVersion()?.ToString(),
							RemoveServerAction = removeServer()
						});

				// Assigned as a lambda so that the result pane control is requested from
				// resultPaneCommon only when ResultPane is called.
				ResultPane = () => resultPaneCommon.ResultPaneControl();
			}
		}
	}
}
