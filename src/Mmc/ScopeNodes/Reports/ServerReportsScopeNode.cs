/*
 * Builds the Reports scope node for a single server. The node hands its context, provider factory
 * and server name to a nested result pane container. The base class then asks that container for
 * the generated-report list, the scheduled task settings, the quick-report properties and the
 * factory for task-settings view models. The container's constructor registers three singletons
 * with persistence managers and keeps the accessor delegates the registrations return; the
 * overrides invoke those delegates. The server name goes to quick-report properties, while
 * scheduled task view models read a server identifier from a persisted server product
 * installation.
 */
using System;
using System.Collections.ObjectModel;
using Common.Services;
using Enterprise.Common;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Configuration.SecurityForExchange.ExchangeServer;
using Configuration.SecurityForExchange.Statistics;
using Enterprise.Configuration;
using Enterprise.Configuration.Validation;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel;
using Ui.Mmc.Implementation.Configuration;
using Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList.ViewModel;
using Ui.Mmc.Implementation.Nodes.Reports.Model;
using Ui.Mmc.Implementation.Nodes.Reports.ViewModel;

namespace Renvilia.Containers.Mmc.ScopeNodes.Reports
{
	/// <summary>
	/// Represents the "Reports" scope node (container for all reports-related results).
	/// </summary>
	public class ServerReportsScopeNode : ReportsScopeNodeBase
	{
		/// <summary>
		/// Kept only so they can be forwarded to the result pane container when the base class
		/// requests a descriptor.
		/// </summary>
		private readonly IConfigurableBoundScopeNodeContext _scopeNodeContext;
		private readonly IProviderFactory _serviceProviderFactory;
		private readonly string _serverName;

		public ServerReportsScopeNode(MmcConsoleContainer consoleContainerDeclaration, IConfigurableBoundScopeNodeContext scopeNodeContext, IProviderFactory serviceProviderFactory, string serverName)
			: base(consoleContainerDeclaration)
		{
            _scopeNodeContext = scopeNodeContext;
		    _serviceProviderFactory = serviceProviderFactory;
		    _serverName = serverName;
        }

		/// <summary>
		/// Each call builds a fresh container around the same node context, and GetType().Name
		/// supplies the runtime type's name as the scope node name.
		/// </summary>
		protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(IMmcControlHost mmcControlHost, ILiteContainerContentManager container, IEagerObjectsInitializer objectsInitializer)
		{
			return new ScopeNodeResultPaneDescriptor(new ResultPaneContainer(container, _scopeNodeContext, objectsInitializer, new ContextBoundScopeNodeParameters(mmcControlHost, ConsoleContainerDeclaration, _scopeNodeContext), GetType().Name, _serviceProviderFactory, _serverName));
		}

        /// <summary>
        /// Supplies server-specific report view models to the shared reports result pane logic in
        /// its base class.
        /// </summary>
        private class ResultPaneContainer : ReportsResultPaneContainerDeclarationBase
		{
			/// <summary>
			/// Each field holds the accessor returned by a registration; invoking it yields the
			/// registered singleton rather than building a new object.
			/// </summary>
			private readonly Func<ReportGeneratingTaskSettingsViewModelFactory> _reportGeneratingTaskSettingsViewModelFactory;
			private readonly Func<ServerGeneratedReportListViewModel> _generatedReportListViewModel;
			private readonly Func<StandaloneServerSubsetBasedReportGenerationTaskSettingsCollection> _reportGenerationTaskSettingsCollection;
		    private readonly string _serverName;

			public ResultPaneContainer(ILiteContainerContentManager container, IConfigurableBoundScopeNodeContext scopeNodeContext, IEagerObjectsInitializer eagerObjectsInitializer, ContextBoundScopeNodeParameters parameters, string scopeNodeName, IProviderFactory serviceProviderFactory, string serverName)
				: base(container, scopeNodeContext, eagerObjectsInitializer, parameters, scopeNodeName, serviceProviderFactory)
			{
			    _serverName = serverName;
			    // The first argument points at the very field receiving the accessor. The factory
			    // ignores its argument, and Actions.DoNothing in the configurator slot means no
			    // properties of this view model are registered for persistence.
			    _generatedReportListViewModel = CommonContainerDeclaration.RegisterSingletonWithBatchingPersistenceManager(() => _generatedReportListViewModel,
				        _ => new ServerGeneratedReportListViewModel(
                            CreateGeneratedReportListViewModelArguments(parameters),
                            new DagMembersEnumerator(scopeNodeContext.ConfigurationManager()),
                            scopeNodeContext.ConfigurationManager()),
                        Actions.DoNothing);
				// Registers three persisted properties: the installation list and selected
				// installation with flag true, and the global schedules with flag false.
				_reportGenerationTaskSettingsCollection = CommonContainerDeclaration.RegisterSingletonWithBatchingPersistenceManager(() => _reportGenerationTaskSettingsCollection,
						_ => new StandaloneServerSubsetBasedReportGenerationTaskSettingsCollection(),
						(configurator, model) => configurator.AddPersistedProperty(() => model.ServerProductInstallationList, true)
							.AddPersistedProperty(() => model.ServerProductInstallation, true).AddPersistedProperty(() => model.GlobalReportGenerationTaskSchedules, false));
				// Uses the non-batching persistence manager and persists ServerProductSettings, so
				// the value that Create later reads can come back through persistence. The
				// constructor arguments are taken from container members when the factory is first
				// built.
				_reportGeneratingTaskSettingsViewModelFactory = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _reportGeneratingTaskSettingsViewModelFactory,
						_ => new ReportGeneratingTaskSettingsViewModelFactory(ScheduledReportSettingsValidator(), ReportTypeAndDetalization(), parameters.ConsoleContainerDeclaration.CommonContainer.CurrentTimeProvider(), CommonContainerDeclaration.ProfileCentralizationViewModel(), RenviliaEmailConfigurationProvider(), ReportEmailWarningViewModel()),
						(configurator, model) => configurator.AddPersistedProperty(() => model.ServerProductSettings, true));
			}

			/// <summary>
			/// Returns the registered collection itself, exposed as its observable-collection base
			/// type.
			/// </summary>
			protected override ObservableCollection<IRenviliaReportGenerationTaskScheduleSettingsSubset> GetReportGenerationTaskSettingsCollection()
			{
				return _reportGenerationTaskSettingsCollection();
			}

			protected override GeneratedReportListViewModelBase GetGeneratedReportListViewModel()
			{
				return _generatedReportListViewModel();
			}

			/// <summary>
			/// Unlike the other overrides, nothing is cached here: each call builds a new view
			/// model, bound to this node's server name.
			/// </summary>
			protected override QuickReportGeneratingPropertiesViewModelBase CreateQuickReportGeneratingProperties(ICurrentTimeProvider currentTimeProvider)
			{
                return new ServerQuickReportGeneratingPropertiesViewModel(
                    new QuickReportGeneratingPropertiesViewModelArguments(ReportTypeAndDetalization(), ReportGeneratingTimeFrame(), ReportFullNameGenerator(), CommonContainerDeclaration.ProfileCentralizationViewModel(), currentTimeProvider), _serverName);
			}

			protected override ReportGeneratingTaskSettingsViewModelFactoryBase GetReportGeneratingTaskSettingsViewModelFactory()
			{
				return _reportGeneratingTaskSettingsViewModelFactory();
			}

			/// <summary>
			/// Adds a server product installation to the base factory so each created view model
			/// can resolve its server identifier.
			/// </summary>
			private class ReportGeneratingTaskSettingsViewModelFactory : ReportGeneratingTaskSettingsViewModelFactoryBase
			{
				private readonly ReportTypeAndDetalizationViewModel _reportTypeAndDetalization;
			
				public ReportGeneratingTaskSettingsViewModelFactory(ISubsetValidator validator, ReportTypeAndDetalizationViewModel reportTypeAndDetalization, ICurrentTimeProvider currentTimeProvider, ProfileCentralizationViewModel profileCentralization, IEmailConfigurationProvider emailConfigurationProvider, EmailConfigurationWarningViewModel emailConfigurationWarningViewModel) : base(validator, currentTimeProvider, profileCentralization, emailConfigurationProvider, emailConfigurationWarningViewModel)
				{
					_reportTypeAndDetalization = reportTypeAndDetalization;
				}

				/// <summary>
				/// Settable so the persistence manager can assign it; Create reads it only through
				/// a lambda.
				/// </summary>
				public IServerProductInstallation3 ServerProductSettings { get; set; }

				public override ReportGeneratingTaskSettingsViewModelBase Create(ReportGenerationTaskSettings settings)
				{
					// The identifier is passed as a lambda, so ServerProductSettings is read each
					// time the view model invokes it, not when Create runs.
					return new ServerReportGeneratingTaskSettingsViewModel(settings, new ReportGeneratingTaskSettingsViewModelArguments(Validator, _reportTypeAndDetalization, CurrentTimeProvider, ProfileCentralization, EmailConfigurationWarningViewModel, EmailConfigurationProvider), () => ServerProductSettings.ServerIdentifier);
				}
			}
        }
    }
}
