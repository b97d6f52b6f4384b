/*
 * Builds the reports node of the management console and the container declaration behind its
 * result pane. The node sets its name, icon, help topic and refresh verb, and its nested abstract
 * declaration registers the pane, view models, formatters, requesters and loggers as factory
 * delegates. Many delegates refer to each other through fields that are assigned later in the same
 * constructor, so no delegate may be invoked before every field it reads has been assigned.
 * Derived declarations supply the report-specific lists, settings and factories through the
 * abstract members, and can reuse the shared argument builder at the end.
 */
namespace Renvilia.Containers.Mmc.ScopeNodes.Reports
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq.Expressions;
    using System.Windows;

    using Common.Containers;
    using Common.Logging;
    using Common.Services;
    using Common.Statistics;

    using Configuration.SecurityForExchange.Statistics;

    using Enterprise.Common;
    using Enterprise.Common.Localizing;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Common.Logging;
    using Enterprise.Configuration;
    using Enterprise.Configuration.Validation;
    using Enterprise.Ui.Mmc;
    using Enterprise.Ui.Mmc.InputServices;
    using Enterprise.Ui.Mmc.Presentation;
    using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
    using Enterprise.Ui.Mmc.Presentation.Controls.Reports.Model;
    using Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel;
    using Enterprise.Ui.Mmc.Presentation.Dialogs;
    using Enterprise.Ui.Mmc.Presentation.ResultPane;
    using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
    using Enterprise.Ui.Mmc.Presentation.ViewModel;

    using Microsoft.ManagementConsole;

    using Ui.Mmc.Implementation;
    using Ui.Mmc.Implementation.Nodes.Reports.Model;
    using Ui.Mmc.Implementation.Nodes.Reports.Services;
    using Ui.Mmc.Implementation.Nodes.Reports.View;
    using Ui.Mmc.Implementation.Nodes.Reports.ViewModel;
    using Ui.Mmc.Implementation.ViewModel.Features;

    public abstract class ReportsScopeNodeBase : ProductScopeNodeBase
    {
        /// <summary>
        /// Passes the console container declaration and a true flag to the product base, then sets
        /// the node's look from resources and fixed values.
        /// </summary>
        protected ReportsScopeNodeBase(MmcConsoleContainer consoleContainerDeclaration)
            : base(consoleContainerDeclaration, true)
        {
            // The display name comes from the console's resource provider, so it follows the
            // console's localized strings.
            DisplayName = EnterpriseResourcesStringsResourceProviderHelper.
                GetString_Stats_ReportNodeName(consoleContainerDeclaration.CommonContainer.ResourceProvider());
            // The same image index is used for the normal and the selected state, so the icon does
            // not change when the node is selected.
            ImageIndex = 4;
            SelectedImageIndex = 4;
            HelpTopicId = "ReportsNode_General";
            // Only the standard Refresh verb is enabled for this node.
            EnabledStandardVerbs = StandardVerbs.Refresh;
        }

        /// <summary>
        /// Wires the reports result pane for one scope node; subclasses complete it by implementing
        /// the four abstract factory methods.
        /// </summary>
        protected abstract class ReportsResultPaneContainerDeclarationBase : ResultPaneContainerDeclarationBase
        {
            private readonly Func<ReportsPane> _reportsPane;

            private readonly Func<ReportsViewModel> _reportsPaneViewModel;

            private readonly Func<ContentPanePresenter> _paneContentTrigger;

            private readonly Func<FeaturesViewModel> _featuresViewModel;

            private readonly Func<ReportViewModelArguments> _reportViewModelArguments;

            private readonly Func<DistributedReportBrowser> _reportExplorer;

            private readonly Func<ReportDateTimeFormatter> _reportDateTimeFormatter;

            private readonly Func<ReportGeneratingTaskSettingsRequester> _taskSettingsRequester;

            private readonly Func<IComponentIdAwareComponentLogger<ReportsNodeEvent>> _logger;

            /// <summary>
            /// The registrations run in the order written, but their factory lambdas read fields
            /// and properties when invoked, not when created.
            /// </summary>
            protected ReportsResultPaneContainerDeclarationBase(
                ILiteContainerContentManager container,
                IConfigurableBoundScopeNodeContext scopeNodeContext,
                IEagerObjectsInitializer eagerObjectsInitializer,
                ContextBoundScopeNodeParameters parameters,
                string scopeNodeName,
                IProviderFactory serviceProviderFactory)
                : base(scopeNodeName)
            {
                var common = parameters.ConsoleContainerDeclaration.CommonContainer;
                // The pane, content trigger and settings are passed as lambdas, because
                // _reportsPane and _paneContentTrigger are still unassigned here; invoking any of
                // these lambdas before the assignments below would hit a null delegate.
                CommonContainerDeclaration = new ResultPaneCommonProfilesAwareContainerDeclaration(
                        container,
                        eagerObjectsInitializer,
                        parameters,
                        () => _reportsPane(),
                        () => _paneContentTrigger(),
                        () => ResultPaneSettings.CreateWithHeader(
                            EnterpriseResourcesStringsResourceProviderHelper.
                                GetString_Stats_ReportNodeName(common.ResourceProvider()),
                            false),
                        scopeNodeName,
                        false);

                // The content trigger comes from CommonContainerDeclaration, so this registration
                // must follow the assignment above.
                _paneContentTrigger = container.RegisterSingleton(
                        () => CommonContainerDeclaration.CreateFancyContentPaneTrigger());

                // The pane's DataContext is the reports view model; that delegate is assigned
                // further down and is read only when the pane is first built.
                _reportsPane = container.RegisterSingleton(
                    () => new ReportsPane { DataContext = _reportsPaneViewModel() });

                // The first lambda reads back the property being assigned by this call, and the
                // configurator marks DeploymentInformation as a persisted property with a true
                // flag.
                ReportTypeAndDetalization =
                    CommonContainerDeclaration.RegisterSingletonWithBatchingPersistenceManager(
                        () => ReportTypeAndDetalization,
                        _ => new ReportTypeAndDetalizationViewModel(common.ResourceProvider()),
                        (configurator, model) =>
                            configurator.AddPersistedProperty(() => model.DeploymentInformation, true));

                ReportGeneratingTimeFrame = container.RegisterSingleton(
                        () => new ReportGeneratingTimeFrameViewModel(common.CurrentTimeProvider()));

                // The logger tags its events with the component name "Mmc.ReportsNode" and is
                // later used by the generated report list arguments.
                _logger = container.RegisterSingleton(
                    () => parameters.ConsoleContainerDeclaration.
                        ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<ReportsNodeEvent>(
                            "Mmc.ReportsNode"));

                // The quick generating properties come from the subclass through
                // CreateQuickReportGeneratingProperties, paired with a localized dialog title and
                // the console's data edit dialog presenter.
                var reportGeneratingPropertiesRequester = container.RegisterSingleton(
                        () => new ReportGeneratingPropertiesRequester(
                            CreateQuickReportGeneratingProperties(common.CurrentTimeProvider()),
                            ResourcesStringsResourceProviderHelper.GetString_Report_ReportGeneratingProperties
                                (common.ResourceProvider()),
                            parameters.ConsoleContainerDeclaration.DataEditDialogPresenter()));

                // The callback hands the view model a way to start an asynchronous refresh through
                // the result pane refreshing manager without holding that manager itself.
                _reportsPaneViewModel = container.RegisterSingleton(
                    () => new ReportsViewModel(
                            _reportViewModelArguments(),
                            () => CommonContainerDeclaration.ResultPaneRefreshingManager().AsyncRefresh()));

                var reportViewModelEventsLogger = container.RegisterSingleton(
                        () => parameters.ConsoleContainerDeclaration.CreateReactiveTestsComponentLogger
                            <ReportViewModelEvents>());

                // The settings container is shared by the server time provider factory and the
                // task list view model below.
                var settingsContainer = CommonContainerDeclaration.RegisterSettingsContainer(
                        () => new ReportsSettingsContainer());

                // Combines the current time provider with the reports settings container.
                var serverTimeProviderFactory = container.RegisterSingleton(
                        () => new ServerTimeProviderFactory(
                            common.CurrentTimeProvider(),
                            settingsContainer()));

                // Gathers the task schedule settings from the subclass with the formatter,
                // requester, remote factories, confirmation and presenter services; the formatter
                // and requester delegates are assigned below and are read only when this factory
                // runs.
                var reportGenerationTaskListViewModel = container.RegisterSingleton(
                    () => new ReportGenerationTaskListViewModel(
                            new ReportGenerationTaskListViewModelArguments(
                                GetReportGenerationTaskSettingsCollection(),
                                _reportDateTimeFormatter(),
                                _taskSettingsRequester(),
                                parameters.ConsoleContainerDeclaration.SubsetTypeManager(),
                                parameters.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(),
                                parameters.ConsoleContainerDeclaration.RemoteProviderFactory(),
                                CommonContainerDeclaration.ResultPaneRefreshingManager(),
                                parameters.ConsoleContainerDeclaration.ConfirmationRequester(),
                                parameters.ConsoleContainerDeclaration.ReportPresenter(),
                                parameters.ConsoleContainerDeclaration.RemoteConfigurationManagerFactory(),
                                reportViewModelEventsLogger(),
                                common.CommonServices(),
                                serverTimeProviderFactory(),
                                settingsContainer())));

                // As with the report type registration, the first lambda points back at the field
                // being assigned, and the Model property is persisted with a false flag.
                _featuresViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(
                        () => _featuresViewModel,
                        _ => new FeaturesViewModel(),
                        (configurer, item) =>
                            configurer.AddPersistedProperty(() => item.Model, false));

                // Bundles the report presenter, task list, the subclass's generated report list
                // and the properties requester for the reports view model.
                _reportViewModelArguments = container.RegisterSingleton(
                    () => new ReportViewModelArguments(
                            parameters.ConsoleContainerDeclaration.ReportPresenter(),
                            reportGenerationTaskListViewModel(),
                            GetGeneratedReportListViewModel(),
                            reportGeneratingPropertiesRequester(),
                            serviceProviderFactory));

                ReportFullNameGenerator = container.RegisterSingleton<IReportFullNameGenerator>(
                        () => new ReportFullNameGenerator(common.ResourceProvider()));

                _reportExplorer = container.RegisterSingleton(
                        () => new DistributedReportBrowser(serviceProviderFactory));

                // Dates in reports are formatted with the regional settings culture and the
                // current time provider.
                _reportDateTimeFormatter = container.RegisterSingleton(
                        () => new ReportDateTimeFormatter(
                            common.RegionalSettingsCulture(),
                            common.CurrentTimeProvider()));

                // The validator checks scheduled report settings using localized resources and the
                // subset type manager.
                ScheduledReportSettingsValidator = container.RegisterSingleton(
                        () => new ScheduledReportSettingsValidator(
                            common.ResourceProvider(),
                            parameters.ConsoleContainerDeclaration.SubsetTypeManager()));

                // Task settings dialogs get their own data edit dialog presenter, built from the
                // console's help executer and dialog presenter with a new editing dialog factory.
                _taskSettingsRequester = container.RegisterSingleton(
                    () => new ReportGeneratingTaskSettingsRequester(
                            GetReportGeneratingTaskSettingsViewModelFactory(),
                            ResourcesStringsResourceProviderHelper.GetString_Report_TaskSettingsDialogTitle
                                (common.ResourceProvider()),
                            new DataEditDialogPresenter(
                                parameters.ConsoleContainerDeclaration.HelpExecuter(),
                                parameters.ConsoleContainerDeclaration.DialogPresenter(),
                                new EditingDialogFactory(),
                                false)));

                // The email sending settings are persisted with a true flag.
                RenviliaEmailConfigurationProvider = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(
                        () => RenviliaEmailConfigurationProvider,
                        _ => new RenviliaEmailConfigurationProvider(),
                            (configurer, item) =>
                            configurer.AddPersistedProperty(() => item.EmailSendingSettings, true));

                // The warning view model pairs the localized message that reports will not be sent
                // with the email configuration provider that decides when it applies.
                ReportEmailWarningViewModel = container.RegisterSingleton(
                    () => new EmailConfigurationWarningViewModel(
                            EnterpriseResourcesStringsResourceProviderHelper.
                                GetString_Reports_ReportsWillNotSend(
                                parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider()),
                            RenviliaEmailConfigurationProvider(),
                            parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider()));

                // Hands the container, initializer, context name, pane view model, task list and a
                // delegate for the generated report list to an optional container found by type
                // name; the method group is wrapped in a delegate so the subclass method is not
                // called here.
                OptionalContainerLoader.Load(
                    "Renvilia.Containers.ReactiveTests.Optional.Mmc.ReportsNodeOptionalContainer",
                    container,
                    eagerObjectsInitializer,
                    scopeNodeContext.ContextName,
                    parameters.ConsoleContainerDeclaration,
                    _reportsPaneViewModel,
                    reportGenerationTaskListViewModel,
                    new Func<GeneratedReportListViewModelBase>(GetGeneratedReportListViewModel));

                // Assigned last, so by the time the result pane is requested every delegate above
                // has been set.
                ResultPane = () => CommonContainerDeclaration.ResultPaneControl();
            }

            protected Func<EmailConfigurationWarningViewModel> ReportEmailWarningViewModel { get; private set; }

            protected Func<RenviliaEmailConfigurationProvider> RenviliaEmailConfigurationProvider { get; private set; }

            protected Func<ReportTypeAndDetalizationViewModel> ReportTypeAndDetalization { get; private set; }

            protected Func<ReportGeneratingTimeFrameViewModel> ReportGeneratingTimeFrame { get; private set; }

            protected Func<IReportFullNameGenerator> ReportFullNameGenerator { get; private set; }

            protected ResultPaneCommonProfilesAwareContainerDeclaration CommonContainerDeclaration { get; private set; }

            protected Func<ScheduledReportSettingsValidator> ScheduledReportSettingsValidator { get; private set; }

            /// <summary>
            /// Supplies the collection of schedule settings shown in the task list; called only
            /// when the task list view model is first built.
            /// </summary>
            protected abstract ObservableCollection<IRenviliaReportGenerationTaskScheduleSettingsSubset> GetReportGenerationTaskSettingsCollection();

            /// <summary>
            /// Supplies the generated report list view model for the reports view model arguments
            /// and the optional container.
            /// </summary>
            protected abstract GeneratedReportListViewModelBase GetGeneratedReportListViewModel();

            /// <summary>
            /// Builds the quick report properties shown by the properties requester, using the
            /// shared current time provider.
            /// </summary>
            protected abstract QuickReportGeneratingPropertiesViewModelBase CreateQuickReportGeneratingProperties(
                ICurrentTimeProvider currentTimeProvider);

            /// <summary>
            /// Supplies the factory used by the task settings requester to build settings view
            /// models.
            /// </summary>
            protected abstract ReportGeneratingTaskSettingsViewModelFactoryBase
                GetReportGeneratingTaskSettingsViewModelFactory();

            /// <summary>
            /// Resolves the report browser, date formatter and logger delegates, so it must only
            /// run after the base constructor has assigned them; the format provider comes from the
            /// common services of the console's common container.
            /// </summary>
            protected GeneratedReportListViewModelArguments CreateGeneratedReportListViewModelArguments(
                ContextBoundScopeNodeParameters parameters)
            {
                return new GeneratedReportListViewModelArguments(
                        parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider(),
                        parameters.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(),
                        parameters.ConsoleContainerDeclaration.AsyncBatchRemoteOperationsPerformer(),
                        parameters.ConsoleContainerDeclaration.ReportPresenter(),
                        _reportExplorer(),
                        parameters.ConsoleContainerDeclaration.RemoteConfigurationManagerFactory(),
                        CommonContainerDeclaration.ResultPaneRefreshingManager(),
                        parameters.ConsoleContainerDeclaration.SaveFileDialog(),
                        parameters.ConsoleContainerDeclaration.ConfirmationRequester(),
                        _reportDateTimeFormatter(),
                        _logger(),
                        parameters.ConsoleContainerDeclaration.CommonContainer.CurrentTimeProvider(),
                        parameters.ConsoleContainerDeclaration.CommonContainer.CommonServices().FormatProvider);
            }
        }
    }
}
