/*
 * Builds the report result pane for a single profile's scope node in the management console. The
 * scope node holds its context, provider factory and profile name until the base class asks for a
 * result pane descriptor. It then passes them to a nested container declaration. That container
 * registers the report area, the generated-report list and the scheduled task settings collection,
 * each with a batching persistence manager and a chosen set of persisted properties, and it also
 * registers a task settings view model factory. The base class reaches these objects through the
 * overridden getters, and the profile name goes into the list view model and the task settings
 * collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.LiteContainer;
using Enterprise.Configuration.Validation;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc;
using Configuration.SecurityForExchange.ExchangeServer;
using Configuration.SecurityForExchange.Profiles;
using Configuration.SecurityForExchange.Statistics;
using Ui.Mmc.Implementation.Configuration;
using Ui.Mmc.Implementation.Nodes.Reports.Model;
using Ui.Mmc.Implementation.Nodes.Reports.ViewModel;
using Common.Services;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Validation.Notifications.Email;
using Enterprise.Ui.Mmc.Extensions;
using Renvilia.Containers.Mmc;
using Ui.Mmc.Localizing.Dictionaries;
using Ui.Mmc.Validation;

namespace Renvilia.Containers.Mmc.ScopeNodes.Reports
{
    /// <summary>
    /// A profile-specific reports node. Its own job is to supply a result pane descriptor built
    /// around the nested container below.
    /// </summary>
    public sealed class ProfileReportsScopeNode : ReportsScopeNodeBase
    {
        private readonly IConfigurableBoundScopeNodeContext _scopeNodeContext;
        private readonly IProviderFactory _serviceProviderFactory;
    private readonly string _profileName;

        /// <summary>
        /// The constructor only stores its arguments. Nothing reads the profile name or the
        /// provider factory until CreateScopeNodeResultPaneDescriptor runs.
        /// </summary>
        public ProfileReportsScopeNode(MmcConsoleContainer consoleContainerDeclaration, IConfigurableBoundScopeNodeContext scopeNodeContext, IProviderFactory serviceProviderFactory, string profileName)
            : base(consoleContainerDeclaration)
        {
            _scopeNodeContext = scopeNodeContext;
            _serviceProviderFactory = serviceProviderFactory;
        _profileName = profileName;
        }

        /// <summary>
        /// Each call builds a new ResultPaneContainer. The runtime type name is passed as the scope
        /// node name, and the host, console declaration and context are bundled into
        /// ContextBoundScopeNodeParameters.
        /// </summary>
        protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(IMmcControlHost mmcControlHost, ILiteContainerContentManager container, IEagerObjectsInitializer objectsInitializer)
        {
            return new ScopeNodeResultPaneDescriptor(
                new ResultPaneContainer(
                    container,
                    _scopeNodeContext,
                    objectsInitializer, 
                    new ContextBoundScopeNodeParameters(mmcControlHost, ConsoleContainerDeclaration, _scopeNodeContext),
                    GetType().Name,
                    _serviceProviderFactory,
                    _profileName));
        }

    /// <summary>
    /// Holds the profile-specific registrations that the reports base container reads through the
    /// overridden Get and Create methods.
    /// </summary>
    private class ResultPaneContainer : ReportsResultPaneContainerDeclarationBase
        {
      /// <summary>
      /// Each field keeps the accessor delegate returned by registration. Calling it yields the
      /// registered object instead of building a new one here.
      /// </summary>
      private readonly Func<ReportAreaViewModel> _reportArea;
      private readonly Func<ProfileGeneratedReportListViewModel> _generatedReportListViewModel;
      private readonly Func<ProfileSubsetBasedReportGenerationTaskSettingsCollection> _reportGenerationTaskSettingsCollection;
      private readonly Func<ReportGeneratingTaskSettingsViewModelFactory> _reportGeneratingTaskSettingsViewModelFactory;
      
      /// <summary>
      /// Registration order matters only where one accessor calls another. The factory lambda below
      /// calls _reportArea(), so _reportArea is assigned first. Each persistence registration gets
      /// a lambda that returns its own field, and that field is read only when the lambda is
      /// invoked. The scheduled tasks collection marks ReportGenerationTaskSchedules with
      /// isNecessary: false, while the other persisted properties use the default.
      /// </summary>
      public ResultPaneContainer(ILiteContainerContentManager container, IConfigurableBoundScopeNodeContext scopeNodeContext, IEagerObjectsInitializer eagerObjectsInitializer, ContextBoundScopeNodeParameters parameters, string scopeNodeName, IProviderFactory serviceProviderFactory, string profileName)
        : base(container, scopeNodeContext, eagerObjectsInitializer, parameters, scopeNodeName, serviceProviderFactory)
      {
        //Report area
        _reportArea = CommonContainerDeclaration.RegisterSingletonWithBatchingPersistenceManager(
          () => _reportArea,
          (IPersistenceManager _) => new ReportAreaViewModel(parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider()),
          (configurator, model) => configurator
            .AddPersistedProperty(() => model.ProfilesListSubset)
            .AddPersistedProperty(() => model.ProfileCentralizationSubset)
            .AddPersistedProperty(() => model.ServerProductInstallationList));
        
        //Item 1: list
        _generatedReportListViewModel = CommonContainerDeclaration.RegisterSingletonWithBatchingPersistenceManager(
          () => _generatedReportListViewModel,
          (IPersistenceManager _) => new ProfileGeneratedReportListViewModel(
                                      CreateGeneratedReportListViewModelArguments(parameters), profileName),
          (configurator, model) => configurator
            .AddPersistedProperty(() => model.ServerProductInstallationList)
            .AddPersistedProperty(() => model.ProfilesListSubset));

        //Item 2: quick report generating properties
        //Initiated using CreateQuickReportGeneratingProperties

        //Item 3: list of scheduled report generation tasks
        _reportGenerationTaskSettingsCollection = CommonContainerDeclaration.RegisterSingletonWithBatchingPersistenceManager(
          () => _reportGenerationTaskSettingsCollection,
          (IPersistenceManager _) => new ProfileSubsetBasedReportGenerationTaskSettingsCollection(profileName),
          (configurator, model) => configurator
            .AddPersistedProperty(() => model.ProfilesListSubset)
            .AddPersistedProperty(() => model.ServerProductInstallationList)
            .AddPersistedProperty(() => model.ReportGenerationTaskSchedules, isNecessary: false));
        // Unlike the three registrations above, this one uses plain RegisterSingleton with no
        // persistence configuration. Its dependencies are resolved inside the lambda, so the
        // report area accessor is called only when the factory itself is created.
        _reportGeneratingTaskSettingsViewModelFactory = container.RegisterSingleton(
          () => new ReportGeneratingTaskSettingsViewModelFactory(
            ScheduledReportSettingsValidator(),
            ReportTypeAndDetalization(),
            parameters.ConsoleContainerDeclaration.CommonContainer.CurrentTimeProvider(),
            CommonContainerDeclaration.ProfileCentralizationViewModel(),
            _reportArea(),
            RenviliaEmailConfigurationProvider(),
            ReportEmailWarningViewModel()));
      }

          /// <summary>
          /// Returns the profile-bound settings collection through the accessor. It is typed as an
          /// ObservableCollection of schedule settings subsets so the base class can work with it
          /// directly.
          /// </summary>
          protected override ObservableCollection<IRenviliaReportGenerationTaskScheduleSettingsSubset> GetReportGenerationTaskSettingsCollection()
      {
        return _reportGenerationTaskSettingsCollection();
      }

          /// <summary>
          /// Returns the registered profile list view model, which received the profile name when
          /// it was created.
          /// </summary>
          protected override GeneratedReportListViewModelBase GetGeneratedReportListViewModel()
      {
        return _generatedReportListViewModel();
      }

          /// <summary>
          /// Unlike the Get methods, this uses new, so every call builds a fresh quick-report view
          /// model. It still shares the report area accessor with the task settings factory. The
          /// caller supplies the time provider.
          /// </summary>
          protected override QuickReportGeneratingPropertiesViewModelBase CreateQuickReportGeneratingProperties(ICurrentTimeProvider currentTimeProvider)
      {
        return new ProfileQuickReportGeneratingPropertiesViewModel(
          new QuickReportGeneratingPropertiesViewModelArguments(
            ReportTypeAndDetalization(),
            ReportGeneratingTimeFrame(),
            ReportFullNameGenerator(),
            CommonContainerDeclaration.ProfileCentralizationViewModel(),
            currentTimeProvider), _reportArea());
      }
      /// <summary>
      /// Hands the base class the registered factory rather than a new instance.
      /// </summary>
      protected override ReportGeneratingTaskSettingsViewModelFactoryBase GetReportGeneratingTaskSettingsViewModelFactory()
      {
        return _reportGeneratingTaskSettingsViewModelFactory();
      }
      /// <summary>
      /// Keeps the report area and the report type and detalization view model itself. The
      /// remaining dependencies go to the base class, and Create reads them back through base
      /// properties.
      /// </summary>
      private class ReportGeneratingTaskSettingsViewModelFactory : ReportGeneratingTaskSettingsViewModelFactoryBase
      {
        private readonly ReportAreaViewModel _reportArea;
        private readonly ReportTypeAndDetalizationViewModel _reportTypeAndDetalization;
        public ReportGeneratingTaskSettingsViewModelFactory(ISubsetValidator validator, ReportTypeAndDetalizationViewModel reportTypeAndDetalization, ICurrentTimeProvider currentTimeProvider, ProfileCentralizationViewModel profileCentralization, ReportAreaViewModel reportArea, IEmailConfigurationProvider emailConfigurationProvider, EmailConfigurationWarningViewModel emailConfigurationWarningViewModel)
          : base(
              validator,
              currentTimeProvider,
              profileCentralization, 
              emailConfigurationProvider,
              emailConfigurationWarningViewModel)
        {
          _reportArea = reportArea;
          _reportTypeAndDetalization = reportTypeAndDetalization;
        }

        /// <summary>
        /// Builds a new view model for each settings object. It combines the base class's
        /// validator, time provider, centralization and email members with the two fields stored
        /// here.
        /// </summary>
        public override ReportGeneratingTaskSettingsViewModelBase Create(ReportGenerationTaskSettings settings)
        {
          return new ProfileReportGeneratingTaskSettingsViewModel(
                            settings,
                            new ReportGeneratingTaskSettingsViewModelArguments(
                              Validator,
                              _reportTypeAndDetalization,
                              CurrentTimeProvider,
                              ProfileCentralization,
                              EmailConfigurationWarningViewModel,
                              EmailConfigurationProvider),
                            _reportArea);
        }
      }
    }
    }
}
