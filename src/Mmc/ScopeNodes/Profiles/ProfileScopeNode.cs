/*
 * Builds the console scope node for one profile: it registers the profile's child nodes, actions,
 * licensing provider and result pane in a per-node container, then shows only the children and
 * actions that the current user's roles allow. The constructor registers factories first and then
 * calls several of them through BuildNodeTree and BuildActionPane, so every factory's captured
 * fields and properties must already be set by then. Child nodes share one
 * ProfileBoundServerNodeContext, and the licensing scope node and the result pane share one
 * licensing provider. The nested ResultPaneContainer builds the dashboard view models, refreshes
 * them on a timer and on profile changes, and hands server lookups back to this node through
 * IServerListNavigator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common.Containers;
using Enterprise.Common;
using Enterprise.Common.Collections;
using Enterprise.Common.Helpers;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Licensing;
using Enterprise.Common.Licensing.Helpers;
using Enterprise.Common.Localizing;
using Enterprise.Common.Utilities;
using Enterprise.Configuration;
using Enterprise.Containers;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Installation.PostInstallationWizard.Ui;
using Enterprise.Licensing;
using Enterprise.Resources.Strings;
using Enterprise.Scanning.Common.Ksn;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.MmcActions;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel;
using Renvilia.Containers.Mmc.ScopeNodes.Backup;
using Renvilia.Containers.Mmc.ScopeNodes.DAG;
using Renvilia.Containers.Mmc.ScopeNodes.Licensing;
using Renvilia.Containers.Mmc.ScopeNodes.Notifications;
using Renvilia.Containers.Mmc.ScopeNodes.Protection;
using Renvilia.Containers.Mmc.ScopeNodes.Reports;
using Renvilia.Containers.Mmc.ScopeNodes.Server;
using Renvilia.Containers.Mmc.ScopeNodes.Settings;
using Renvilia.Containers.Mmc.ScopeNodes.Update;
using Ui.Mmc.Implementation.Nodes.Dashboard.ViewModel;
using Ui.Mmc.Implementation.Nodes.ProfileList.Model;
using Ui.Mmc.Implementation.Nodes.ProfileList.Profile.Model;
using Ui.Mmc.Implementation.Nodes.ProfileList.Profile.View;
using Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ViewModel;
using Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList;
using Ui.Mmc.Implementation.Nodes.ProfileList.ViewModel;
using ProfilesExtensions = Configuration.SecurityForExchange.Profiles.ProfilesListSubsetExtensions;

using IProfileSettings = Configuration.SecurityForExchange.Profiles.IProfileSettings;
using ProfileCentralizationState = Configuration.SecurityForExchange.Profiles.ProfileCentralizationState;
using ICommand = System.Windows.Input.ICommand;
using InfrastructureConfig = Enterprise.AI.Interfaces.InfrastructureConfig;
using LicensingContainerArguments = Enterprise.Containers.Licensing.LicensingContainerArguments;
using LicensingInfrastructureContainer = Enterprise.Containers.Licensing.LicensingInfrastructureContainer;
using LicensingProviderSynchronizingWrapper = Enterprise.Licensing.LicensingProviderSynchronizingWrapper;
using ScopeNode = Microsoft.ManagementConsole.ScopeNode;
using StandardVerbs = Microsoft.ManagementConsole.StandardVerbs;

namespace Renvilia.Containers.Mmc.ScopeNodes.Profiles
{
	public sealed class ProfileScopeNode : ProductScopeNodeBase, IServerListNavigator, IIdentifiableScopeNode
	{
		private Func<MmcAction> _addServerAction;
		private Func<ILicensingProvider> _baseLicensingProvider;
		private Func<MmcAction> _deleteProfileAction;
		private Func<LicensingScopeNode> _licensingScopeNode;
		private Func<NotificationsScopeNode> _notificationsScopeNode;
		private Func<ProfileBackupScopeNode> _profileBackupScopeNode;
		/// <summary>
		/// Shared by every child node and by the result pane; it is created first in
		/// RegisterContainerObjects because later registrations and the licensing arguments read
		/// it.
		/// </summary>
		private ProfileBoundServerNodeContext _profileBoundServerNodeContext;
		private Func<ProfileReportsScopeNode> _profileReportsScopeNode;
		private Func<ProtectionScopeNode> _protectionScopeNode;
		private Func<MmcAction> _renameProfileAction;
		private Func<ServerListScopeNode> _serverListScopeNode;
		private Func<SettingsScopeNode> _settingsScopeNode;
		private Func<UpdateScopeNode> _updateScopeNode;
		/// <summary>
		/// Read lazily by the licensing container arguments, so it only has to be assigned before
		/// licensing is first used, not before the arguments are built.
		/// </summary>
		private Func<InfrastructureConfigHolder> _infrastructureConfigHolder;
		private readonly ScopeNode _profileListNode;
		private readonly IProfileManager _profileManager;
		private readonly AppDomainCodeBaseAssemblyResolver _assemblyResolver;

		public ProfileScopeNode(MmcConsoleContainer consoleContainerDeclaration, IProfileManager profileManager, IProfileSettings profileSettings, ScopeNode profileListNode)
			: base(consoleContainerDeclaration, false)
		{
			UniqueName = profileSettings.Name;
			_profileManager = profileManager;
			_profileListNode = profileListNode;

			// Disposed in Dispose, so its lifetime matches this node.
			_assemblyResolver = AppDomainCodeBaseAssemblyResolverFactory.CreateX86AssemblyResolver(consoleContainerDeclaration.GeneralLogger());

			var container = CreateScopeNodeContainer();
			var eagerObjectsInitializer = new EagerObjectsInitializer(container);

			// Registration only stores factories; nothing they build exists until a factory is
			// invoked, which first happens in BuildNodeTree below.
			RegisterContainerObjects(container, eagerObjectsInitializer, profileManager, profileSettings);

			container.OnProvidersRegistrationIsComplete();

			DisplayName = ProfilesExtensions.GetProfileDisplayName(profileManager.Profiles, profileSettings.Name);

			ImageIndex = (int)RenviliaImagesIndexes.Profile;
			SelectedImageIndex = (int)RenviliaImagesIndexes.Profile;

			EnabledStandardVerbs = StandardVerbs.Refresh;
			HelpTopicId = "ProfileNode_General";

			// Must be assigned before BuildNodeTree and BuildActionPane: both check these roles,
			// and the server list factory reads this property when BuildNodeTree invokes it.
			ProfileUserRoles = ConsoleContainerDeclaration.ProductUserRolesFactory().CreateUserRoles(profileSettings);

			BuildNodeTree();
			BuildActionPane();
		}

		public string UniqueName { get; }

		/// <summary>
		/// Disposes the base node first, then the roles and the assembly resolver that this node
		/// created; the explicit cast throws if the roles object does not implement IDisposable.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			((IDisposable)ProfileUserRoles).Dispose();
			_assemblyResolver.Dispose();
		}

		/// <summary>
		/// Searches only server nodes under this node's own server list children: servers listed
		/// directly and servers nested one level down under DAG member nodes. Union drops entries
		/// that appear in both sequences, and the lookup matches serverIdentity. If no server list
		/// child was added because of the user's roles, or no node matches, node is null and the
		/// method returns false.
		/// </summary>
		public bool TryFindServerNode(string serverIdentity, out ScopeNode node)
		{
			node =
						IdentifiableScopeNodeExtensions.GetScopeNode(
								Enumerable.Union<IIdentifiableScopeNode>(
										Enumerable.SelectMany(
												Enumerable.OfType<ServerListScopeNode>(Children),
												serverList => Enumerable.OfType<ServerScopeNode>(serverList.Children),
												(serverList, serverNode) => serverNode
										),

										Enumerable.Cast<IIdentifiableScopeNode>(
												Enumerable.SelectMany(
														Enumerable.SelectMany(
															Enumerable.OfType<ServerListScopeNode>(Children),
															serverList => Enumerable.OfType<DagMembersScopeNode>(serverList.Children),
															(serverList, dagServerNode) => new {serverList, dagServerNode}
														),
														pair => Enumerable.OfType<ServerScopeNode>(pair.dagServerNode.Children),
														(pair, serverNode) => serverNode
												)
										)
								),
								serverIdentity
						)
				as ScopeNode;

			return node != null;
		}

		/// <summary>
		/// Builds the profile result pane from this node's shared context, server list node and
		/// licensing provider; the descriptor's refresh callback reloads the server list before it
		/// refreshes the pane.
		/// </summary>
		protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(
				IMmcControlHost mmcControlHost,
				ILiteContainerContentManager container,
				IEagerObjectsInitializer objectsInitializer
		)
		{
			var resultPaneContainer =
					new ResultPaneContainer(
							container,
							ProfileUserRoles,
							objectsInitializer,
							new ContextBoundScopeNodeParameters(mmcControlHost, ConsoleContainerDeclaration, _profileBoundServerNodeContext),
							_profileManager,
							_serverListScopeNode(),
							_profileBoundServerNodeContext,
							_baseLicensingProvider,
							UniqueName,
							GetType().Name
					);


			return new ScopeNodeResultPaneDescriptor(() => Refresh(resultPaneContainer), resultPaneContainer);
		}

		/// <summary>
		/// Children are added in a fixed order. Holders of any of the three administrative roles
		/// get all eight nodes; a user whose only role is AvOperator gets just reports and the
		/// server list. Every factory is still called even when its node is not added, because
		/// arguments are evaluated before AddConditional runs.
		/// </summary>
		private void BuildNodeTree()
		{
			var childs = new List<ScopeNode>();

			bool add1of3 = ProfileUserRoles.IsProductAdministrator || ProfileUserRoles.IsAvSecurityOfficer || ProfileUserRoles.IsProfileAdministrator;
			childs.AddConditional(_protectionScopeNode(), add1of3);
			childs.AddConditional(_updateScopeNode(), add1of3);
			childs.AddConditional(_notificationsScopeNode(), add1of3);
			childs.AddConditional(_profileBackupScopeNode(), add1of3);
			childs.AddConditional(_profileReportsScopeNode(), add1of3 || ProfileUserRoles.IsAvOperator);
			childs.AddConditional(_settingsScopeNode(), add1of3);
			childs.AddConditional(_licensingScopeNode(), add1of3);
			childs.AddConditional(_serverListScopeNode(), add1of3 || ProfileUserRoles.IsAvOperator);

			Children.AddRange(childs.ToArray());
		}

		/// <summary>
		/// Only product administrators get the add-server, rename and delete actions, shown in that
		/// order; other users get an empty action pane.
		/// </summary>
		private void BuildActionPane()
		{
			if (!ProfileUserRoles.IsProductAdministrator)
				return;

			ActionsPaneItems.AddRange(
					new[] { _addServerAction(), _renameProfileAction(), _deleteProfileAction() }
							.Select(
									action => action.ToActionPaneItem()
							)
							.ToArray()
			);
		}

		private void RegisterContainerObjects(ILiteContainer container, IEagerObjectsInitializer objectsInitializer, IProfileManager profileManager, IProfileSettings profileSettings)
		{
			var resourceProvider = ConsoleContainerDeclaration.CommonContainer.ResourceProvider();

			// The navigation manager factory is a lambda, so the scope node factories it calls are
			// invoked only when navigation is first needed, after all of them are registered
			// below.
			_profileBoundServerNodeContext = new ProfileBoundServerNodeContext(
					container,
					ConsoleContainerDeclaration,
					objectsInitializer,
					new ProfileStatusProvider(profileSettings),
					() => new ResultPaneNavigationManagerFactory(_licensingScopeNode(), _updateScopeNode(), _updateScopeNode(), _protectionScopeNode(), _settingsScopeNode(), _profileListNode)
			);

			_addServerAction = container.RegisterSingleton(
					() =>
					{
						var action = new MmcAction
						{
							DisplayName = resourceProvider.GetString_Profile_AddServer(),
							Command = new CommandSkeleton(() => profileManager.AddNewServerToProfile(profileSettings.Name))
						};

						return action;
					}
			);

			_renameProfileAction = container.RegisterSingleton(
					() =>
					{
						var action = new MmcAction
						{
							DisplayName = resourceProvider.GetString_Profiles_Rename(),
							Command = new CommandSkeleton(() => profileManager.Rename(profileSettings.Name))
						};

						return action;
					}
			);

			_deleteProfileAction = container.RegisterSingleton(
					() =>
					{
						var action = new MmcAction
						{
							DisplayName = resourceProvider.GetString_Profiles_Delete(),
							Command = new CommandSkeleton(() => profileManager.Delete(profileSettings.Name))
						};

						return action;
					}
			);


			_protectionScopeNode = container.RegisterSingleton(
					() => new ProtectionScopeNode(ConsoleContainerDeclaration, _profileBoundServerNodeContext, ProfileCentralizationState.ProfileSpecific)
			);

			_updateScopeNode = container.RegisterSingleton(
					() => new UpdateScopeNode(ConsoleContainerDeclaration, _profileBoundServerNodeContext, ProfileCentralizationState.ProfileSpecific)
			);

			_settingsScopeNode = container.RegisterSingleton(
					() =>
							new SettingsScopeNode(
									ConsoleContainerDeclaration,
									_profileBoundServerNodeContext,
									ProfileCentralizationState.ProfileSpecific,
									profileSettings.Name
							)
			);

			// _baseLicensingProvider is still null at this point, but the lambda reads the field
			// only when the node is built in BuildNodeTree, by which time it has been assigned at
			// the end of this method.
			_licensingScopeNode = container.RegisterSingleton(
					() =>
							new LicensingScopeNode(
									ConsoleContainerDeclaration,
									_profileBoundServerNodeContext,
									_baseLicensingProvider,
									ProfileCentralizationState.ProfileSpecific,
									profileSettings.Name
							)
			);

			_notificationsScopeNode = container.RegisterSingleton(
					() => new NotificationsScopeNode(ConsoleContainerDeclaration, _profileBoundServerNodeContext, ProfileCentralizationState.ProfileSpecific)
			);

			_profileBackupScopeNode = container.RegisterSingleton(
					() =>
							new ProfileBackupScopeNode(
									ConsoleContainerDeclaration,
									_profileBoundServerNodeContext,
									ProfileCentralizationState.ProfileSpecific,
									profileSettings.Name
							)
			);

			_profileReportsScopeNode = container.RegisterSingleton(
					() =>
							new ProfileReportsScopeNode(
									ConsoleContainerDeclaration,
									_profileBoundServerNodeContext,
									ConsoleContainerDeclaration.RemoteProviderFactory(),
									profileSettings.Name
							)
			);

			_serverListScopeNode = container.RegisterSingleton(
					() => new ServerListScopeNode(ProfileUserRoles, ConsoleContainerDeclaration, _profileBoundServerNodeContext, profileManager, profileSettings.Name)
			);

			_infrastructureConfigHolder = container.RegisterSingleton(
					() => LicensingInfrastructureConfigHolderFactory.Create(ConsoleContainerDeclaration.InstallationPathResolver())

			);

			// Depends on _profileBoundServerNodeContext, whose ConfigurationManager the argument
			// builder reads immediately, so it must stay after the context is created.
			var licensingContainerArguments = CreateLicensingManagementContainerArguments(container, WellKnownAppInfoId.SecurityForExchange);
			var licensingInfrastructureContainer = new LicensingInfrastructureContainer(licensingContainerArguments);

			// Wraps an ActiveOnRequestLicensingProvider that builds a storage-based licensing
			// container from the shared infrastructure container and arguments; the wrapper type
			// is LicensingProviderSynchronizingWrapper. The same provider is passed to the
			// licensing node and to the result pane.
			_baseLicensingProvider = container.RegisterSingleton<ILicensingProvider>(
					() => new LicensingProviderSynchronizingWrapper(
							new ActiveOnRequestLicensingProvider(
									ConsoleContainerDeclaration.GeneralLogger(),
									containerSetup => new Enterprise.Containers.Licensing.LicensingSubsetStorageBasedContainer(containerSetup, licensingInfrastructureContainer, licensingContainerArguments)
							)
					)
			);
		}

		public IProductUserRoles ProfileUserRoles { get; private set; }

		/// <summary>
		/// Most arguments are factories, so values such as the installation path, current time,
		/// infrastructure config and UI culture name are resolved each time licensing asks for
		/// them. Proxy settings are created from the Internet Explorer configuration.
		/// </summary>
		private LicensingContainerArguments CreateLicensingManagementContainerArguments(
				ILiteContainerContentManager containerSetup,
				WellKnownAppInfoId appInfoId
		)
		{
			return new LicensingContainerArguments(
					containerSetup,
					ConsoleContainerDeclaration.CommonContainer.ResourceProvider,
					() => ConsoleContainerDeclaration.InstallationPathResolver(),
					() => new Enterprise.Licensing.BasesStatusStub(),
					() => new Enterprise.Logging.ComponentLogger<LicensingEventType>(ConsoleContainerDeclaration.Logger(), ConsoleContainerDeclaration.LoggerEventsContainer.LoggerEventRegistry(), "Licensing"),
					_profileBoundServerNodeContext.ConfigurationManager,
					ConsoleContainerDeclaration.LocalStorage,
					() => ConsoleContainerDeclaration.CommonContainer.CurrentTimeProvider(),
					ProxySettingsFactory.CreateSettingsFromIE,
					() => true,
					() => _infrastructureConfigHolder().InfrastructureConfig,
					() => ConsoleContainerDeclaration.CommonContainer.UiCulture().Name,
					appInfoId
			);
		}

		/// <summary>
		/// Servers are reloaded before the pane refresh is started, so the pane's asynchronous
		/// refresh runs after the server list has been reloaded.
		/// </summary>
		private void Refresh(ResultPaneContainer resultPaneContainer)
		{
			_serverListScopeNode().ReloadServers();
			resultPaneContainer.Refresh();
		}

		/// <summary>
		/// Holds the dashboard pane for one profile: the profile view model combines the license
		/// and server-state view models, and the pane refreshes itself periodically and on profile
		/// changes.
		/// </summary>
		private sealed class ResultPaneContainer : ResultPaneContainerDeclarationBase
		{
			private readonly Func<TimeSpan> _antispamBaseObsolescenceThreshold;
			private readonly Func<TimeSpan> _antivirusBaseObsolescenceThreshold;
			private readonly Func<ProfileDashboardLicenseViewModel> _baseLicenseViewModel;
			private readonly ResultPaneCommonProfilesAwareContainerDeclaration _containerDeclaration;
			private readonly Func<ContentPanePresenter> _paneContentTrigger;
			/// <summary>
			/// Interval for the automatic pane refresh; defaults to 15 minutes but is registered as
			/// overridable.
			/// </summary>
			private readonly Func<TimeSpan> _periodicTriggererPeriodicity;
			private readonly Func<ProfileView> _profilePane;
			private readonly Func<ProfileViewModel> _profileViewModel;
			private readonly Func<ServerStatesListViewModel> _serverStatesListViewModel;

			public ResultPaneContainer(
					ILiteContainerContentManager container,
					IProductUserRoles productUserRoles,
					IEagerObjectsInitializer eagerObjectsInitializer,
					ContextBoundScopeNodeParameters parameters,
					IProfileManager profileManager,
					IServerListNavigator serverListNavigator,
					IConfigurableBoundScopeNodeContext scopeNodeContext,
					Func<ILicensingProvider> baseLicensingProvider,
					string profileName,
					string scopeNodeName
			) : base(scopeNodeName)
			{
				// The pane and its content trigger are passed as lambdas because their fields are
				// assigned further down; the header settings use an empty title.
				_containerDeclaration =
						new ResultPaneCommonProfilesAwareContainerDeclaration(
								container,
								eagerObjectsInitializer,
								parameters,
								() => _profilePane(),
								() => _paneContentTrigger(),
								() => ResultPaneSettings.CreateHeaderless(""),
								scopeNodeName,
								false
						);

				// The factory calls _baseLicenseViewModel and _serverStatesListViewModel, which
				// are assigned later in this constructor, so the view model can only be built
				// after the constructor finishes. The first lambda hands the registration the
				// field it is assigning, and ServerProductInstallationList is persisted.
				_profileViewModel = _containerDeclaration.RegisterSingletonWithBatchingPersistenceManager(
						() => _profileViewModel,
						_ => new ProfileViewModel(
								ProfilesExtensions.GetProfileDisplayName(profileManager.Profiles, profileName),
								_baseLicenseViewModel(),
								_serverStatesListViewModel()
						),
						(configurator, model) => configurator.AddPersistedProperty(() => model.ServerProductInstallationList, true)
				);

				_baseLicenseViewModel = container.RegisterSingleton(
						() => new ProfileDashboardLicenseViewModel(
								scopeNodeContext.ResultPaneNavigationManagerFactory().Create(parameters.MmcControlHost),
								parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider(),
								parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_Dashbord_Licence(),
								parameters.ScopeNodeContext.ConfigurationManager(),
								parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_Licensing_KeyDoesNotProvideSupport(),
								productUserRoles
						)
				);

				// License status is loaded through the shared licensing provider into the same
				// license view model the profile view model uses, and is converted to a load-only
				// persistence manager.
				_containerDeclaration.RegisterCustomPersistenceManager(
						() => new LicenseStatusLoader(baseLicensingProvider(), parameters.ConsoleContainerDeclaration.UiJobExecuter(), _baseLicenseViewModel()).ConvertToLoadOnlyPersistenceManager()
				);


				// Takes the two base obsolescence thresholds at construction time, so overriding
				// them must happen before this view model is first built.
				_serverStatesListViewModel = _containerDeclaration.RegisterSingletonWithBatchingPersistenceManager(
						() => _serverStatesListViewModel,
						_ => new ServerStatesListViewModel(
								profileName,
								profileManager,
								serverListNavigator,
								parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider(),
								parameters.ConsoleContainerDeclaration.SynchronizationContext(),
								parameters.ConsoleContainerDeclaration.CommonContainer.CurrentTimeProvider(),
								parameters.ConsoleContainerDeclaration.RemoteProviderFactory(),
								parameters.MmcControlHost,
								parameters.ConsoleContainerDeclaration.AsyncBatchRemoteOperationsPerformer(),
								_antivirusBaseObsolescenceThreshold(),
								_antispamBaseObsolescenceThreshold(),
								parameters.ConsoleContainerDeclaration.GeneralLogger()
						),
						(configurer, item) => configurer.AddPersistedProperty(() => item.ServerProductInstallationList, true)
				);


				_paneContentTrigger = container.RegisterSingleton(CreateContentPaneTrigger);

				_periodicTriggererPeriodicity = container.RegisterOverridableSingleton(() => _periodicTriggererPeriodicity, () => TimeSpan.FromMinutes(15));

				// Antivirus and antispam thresholds default to the BasesExpirationChecker values
				// and, like the refresh period, are registered as overridable.
				_antivirusBaseObsolescenceThreshold = container.RegisterOverridableSingleton(() => _antivirusBaseObsolescenceThreshold, () => BasesExpirationChecker.AntivirusBasesExpirationThreshold);

				_antispamBaseObsolescenceThreshold = container.RegisterOverridableSingleton(() => _antispamBaseObsolescenceThreshold, () => BasesExpirationChecker.AntispamBasesExpirationThreshold);
				// Resolves the control only when ResultPane is invoked, not now.
				ResultPane = () => _containerDeclaration.ResultPaneControl();

				_profilePane = container.RegisterSingleton(
						() =>
								new ProfileView
								{
									DataContext = _profileViewModel()
								}
				);

				// Loads an optional container by its full type name and gives it the same
				// container, context and declaration, so it can register against this pane's
				// objects.
				OptionalContainerLoader.Load(
						"Renvilia.Containers.ReactiveTests.Optional.Mmc.Profiles.ProfileOptionalContainer",
						container,
						eagerObjectsInitializer,
						parameters.ScopeNodeContext,
						_containerDeclaration,
						parameters.ConsoleContainerDeclaration,
						profileName
				);

				// Deferred to the eager initializer so the refresh period is read after any
				// override registered above or by the optional container.
				eagerObjectsInitializer.Add(
						() =>
						{
							_containerDeclaration.PaneRefresher().SetupAutomaticPageRefreshWithErrorIndication(_periodicTriggererPeriodicity());
						}
				);

				// Any change to this profile triggers Refresh; the handler is wrapped with
				// Weak.Action.
				profileManager.SubscribeToProfileChange(profileName, Weak.Action(Refresh));
			}

			/// <summary>
			/// Starts an asynchronous refresh and returns without waiting for it; the scope node's
			/// Refresh calls this after reloading servers.
			/// </summary>
			public void Refresh()
			{
				_containerDeclaration.ResultPaneRefreshingManager().AsyncRefresh();
			}

			private ContentPanePresenter CreateContentPaneTrigger()
			{
				return _containerDeclaration.CreateFancyContentPaneTrigger();
			}
		}
	}
}
