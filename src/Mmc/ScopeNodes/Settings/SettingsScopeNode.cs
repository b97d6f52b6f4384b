/*
 * Builds the Settings scope node of the management console and, when its result pane is requested,
 * a nested container declaration that registers every view model the Settings pane needs. The node
 * sets its caption, icon and help topic once, in its constructor.
 * CreateScopeNodeResultPaneDescriptor hands the node's context, profile name and type name to
 * ResultPaneContainer. That container stores factory delegates in readonly fields; the delegates
 * read other fields only when invoked, so the order of assignment in the constructor matters only
 * for code that calls them during construction. Several view models are registered through a
 * persistence manager that names the properties to persist.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows;
using Common.Containers;
using Configuration.SecurityForExchange;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Logging;
using Enterprise.Configuration.Subsets.Miscellaneous;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Controls.Logging.View;
using Enterprise.Ui.Mmc.Presentation.Controls.Logging.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Controls.Proxy;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Dialogs.KsnAgreement;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel;
using Ui.Mmc.Implementation.Controls.Configuration;
using Ui.Mmc.Implementation.Controls.Configuration.ViewModel;
using Ui.Mmc.Implementation.Nodes.Settings.View;
using Ui.Mmc.Implementation.Nodes.Settings.ViewModel;

namespace Renvilia.Containers.Mmc.ScopeNodes.Settings
{
    /// <summary>
    /// Scope node for the Settings subsystem; its only behaviour beyond the base class is building
    /// the result pane declaration below.
    /// </summary>
    public sealed class SettingsScopeNode : ProductScopeNodeBase
    {
        /// <summary>
        /// Context the result pane container is bound to; passed both directly and inside
        /// ContextBoundScopeNodeParameters.
        /// </summary>
        private readonly IConfigurableBoundScopeNodeContext _scopeNodeContext;

        /// <summary>
        /// Profile name forwarded to the result pane container and from there to the access-control
        /// view model.
        /// </summary>
        private readonly string _profileName;

        /// <summary>
        /// Sets caption, icon and help topic up front, so they are fixed for the node's lifetime
        /// whatever the centralization state becomes later.
        /// </summary>
        public SettingsScopeNode(MmcConsoleContainer consoleContainerDeclaration,
            IConfigurableBoundScopeNodeContext scopeNodeContext,
            ProfileCentralizationState profileCentralizationState,
            string profileName = "")
            : base(consoleContainerDeclaration, true)
        {
            _scopeNodeContext = scopeNodeContext;
            _profileName = profileName;
            DisplayName = consoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_Settings_SubsystemName();
            // A Centralized profile gets image index 23 and every other state 14; the normal and
            // selected images always share one index.
            ImageIndex = SelectedImageIndex = profileCentralizationState == ProfileCentralizationState.Centralized ? 23 : 14;
            HelpTopicId = "SettingsNode_General";
        }

        /// <summary>
        /// Called with the host, container and eager initializer; everything registered for the
        /// pane goes into the supplied container.
        /// </summary>
        protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(IMmcControlHost mmcControlHost,
            ILiteContainerContentManager container,
            IEagerObjectsInitializer objectsInitializer)
        {
            // GetType().Name yields "SettingsScopeNode", which becomes the scope node name passed
            // to the declaration base and the common declaration.
            return new ScopeNodeResultPaneDescriptor(new ResultPaneContainer(container,
                _scopeNodeContext,
                objectsInitializer,
                new ContextBoundScopeNodeParameters(mmcControlHost, ConsoleContainerDeclaration, _scopeNodeContext),
                GetType().Name,
                _profileName));
        }

        /// <summary>
        /// Class for configuring the Security for Exchange (RENVILIA) version of Settings scope node in MMC.
        /// </summary>
        private sealed class ResultPaneContainer : ResultPaneContainerDeclarationBase
        {
            /// <summary>
            /// Creates the container declaration.
            /// </summary>
            /// <param name="container">The container declaration that will receive registrations.</param>
            /// <param name="scopeNodeContext">The scope node context the container must be bound to.</param>
            /// <param name="eagerObjectsInitializer">The initializer for creating objects eagerly.</param>
            /// <param name="parameters">Parameters, that a lot of objects require during creation.</param>
            /// <param name="scopeNodeName">The name of the scope node which settings objects will be provided by this host</param>
            /// <param name="profileName">The name of the profile of the current container.</param>
            public ResultPaneContainer(ILiteContainerContentManager container,
                IConfigurableBoundScopeNodeContext scopeNodeContext,
                IEagerObjectsInitializer eagerObjectsInitializer,
                ContextBoundScopeNodeParameters parameters,
                string scopeNodeName,
                string profileName)
                : base(scopeNodeName)
            {
                // The pane and trigger are passed as wrapping lambdas because _settingsPane and
                // _paneContentTrigger are still null here; the wrappers read the fields only when
                // called, which must happen after this constructor has assigned them. The header
                // text is the same localized subsystem name the scope node uses as its caption.
                CommonContainerDeclaration = new ResultPaneCommonProfilesAwareContainerDeclaration(container,
                    eagerObjectsInitializer,
                    parameters,
                    () => _settingsPane(),
                    () => _paneContentTrigger(),
                    () => ResultPaneSettings.CreateWithHeader(
                        parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_Settings_SubsystemName(),
                        true),
                    scopeNodeName,
                    false);

                // Stored for ShowCustomizeLoggingLevelsDialog and the export/import parameters,
                // which reach the console declaration through this field rather than the
                // constructor argument.
                _parameters = parameters;

                // Registered as a singleton, so every caller of _paneContentTrigger gets the one
                // trigger created by the common declaration.
                _paneContentTrigger = container.RegisterSingleton(
                    () => CommonContainerDeclaration.CreateFancyContentPaneTrigger());

                // Not a singleton: each call creates a new SettingsPane, but all of them bind to
                // the single SettingsPaneViewModel, so they share state.
                _settingsPane = () => new SettingsPane { DataContext = _settingsPaneViewModel() };

                // Invoking this factory the first time calls the eight dependency factories, so
                // the first request for the settings view model also creates all its child view
                // models.
                _settingsPaneViewModel = container.RegisterSingleton(
                    () => new SettingsPaneViewModel<IRenviliaDeploymentInformation>(_accessControlViewModel(),
                        _loggingViewModel(),
                        _logFolderViewModel(),
                        _backupConfigurationViewModel(),
                        _configurationExportImportViewModel(),
                        _ksnSettingsViewModel(),
                        CommonContainerDeclaration.ProfileCentralizationViewModel(),
                        _proxySettings()));

                // The first argument is a lambda reading the field that this very call assigns; it
                // is only meaningful once the call has returned. ProfilesRolesListSubset is the
                // one property listed for persistence.
                _accessControlViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _accessControlViewModel,
                    pm => new AccessControlViewModel(
                        parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider(),
                        parameters.ConsoleContainerDeclaration.AdObjectPicker(),
                        parameters.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(),
                        parameters.ConsoleContainerDeclaration.DirectoryEntryFactory(),
                        parameters.ConsoleContainerDeclaration.UiJobExecuter(),
                        parameters.ConsoleContainerDeclaration.ProductUserRoles(),
                        parameters.ConsoleContainerDeclaration.SubsetTypeManager(),
                        profileName),
                    (configurer, item) => configurer
                        .AddPersistedProperty(() => item.ProfilesRolesListSubset));

                // DeploymentInformation is listed with an extra true argument, LoggerSettings
                // without it; both are persisted for the logging view model.
                _loggingViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _loggingViewModel,
                    (pm) =>
                        {
                            // Two resource providers are passed: the first wraps the shared
                            // provider with the "Logging_Component_" prefix string, the second is
                            // the shared provider itself.
                            var model = new LoggingViewModel<IRenviliaDeploymentInformation>(
                                new ResourceProviderWithPrefix("Logging_Component_", parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider()),
                                parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider(),
                                parameters.ConsoleContainerDeclaration.LoggerEventsContainer.LoggerEventRegistry().GetComponentIds(),
                                new Dictionary<string, string>
                                {
                                    { "AntispamEngine", "Antispam" },
                                    { "AntispamScanner", "Antispam" },
                                    { "AntispamTransportAgent", "Antispam" },
                                    { "AntiphishingScanner", "Antispam" },
                                    { "AntiphishingEngine", "Antispam" },
                                    { "AntivirusMailboxAgent", "AntivirusEws" },
                                    { "AntivirusScanner", "Antivirus" },
                                    { "AntivirusTransportAgent", "AntivirusTransport" }
                                });

                            // The request event is subscribed through
                            // Enterprise.Common.Weak.Action, so raising
                            // CustomizeLoggingLevelsRequested runs
                            // ShowCustomizeLoggingLevelsDialog on this container.
                            model.CustomizeLoggingLevelsRequested += Enterprise.Common.Weak.Action(ShowCustomizeLoggingLevelsDialog);

                            return model;
                        },
                    (configurer, loggingViewModel) => configurer
                        .AddPersistedProperty(
                            () => loggingViewModel.DeploymentInformation,
                            true)
                        .AddPersistedProperty(() => loggingViewModel.LoggerSettings));

                // Receives the installation path from the common container; LoggerSettingsSubset
                // is the property listed for persistence.
                _logFolderViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _logFolderViewModel,
                    (pm) => new LogFolderViewModel(
                        parameters.ConsoleContainerDeclaration.SubsetTypeManager(),
                        parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider(),
                        parameters.ConsoleContainerDeclaration.CommonContainer.InstallationPath()),
                    (configurer, item) => configurer
                        .AddPersistedProperty(() => item.LoggerSettingsSubset));

                // A plain factory, not a singleton: each call builds a new dialog whose content
                // binds to the singleton logging view model and edits an editable copy obtained
                // for its LoggerSettings. OnModelChanged is taken from the view model at the
                // moment the dialog is built.
                _customizeLoggingLevelsDialog = () => new SubsetEditingDialog(
                    parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_Logging_DetailedDiagnosticsSettings(),
                    new CustomizeLoggingLevels { DataContext = _loggingViewModel() },
                    parameters.ConsoleContainerDeclaration.EditableObjectProvider().GetEditableObject(_loggingViewModel().LoggerSettings),
                    parameters.ConsoleContainerDeclaration.HelpExecuter(),
                    Enterprise.Common.Weak.Action(_loggingViewModel().OnModelChanged));

                // The backup view model takes no constructor arguments; its data arrives only
                // through the persisted ConfigurationSubset property.
                _backupConfigurationViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _backupConfigurationViewModel,
                    pm => new BackupConfigurationViewModel(),
                    (configurer, item) => configurer
                        .AddPersistedProperty(() => item.ConfigurationSubset));

                // Shared by the export/import parameters; it is given the resource, help, subset
                // description and dialog services.
                var exportSubsetsProvider = container.RegisterSingleton(() => new ExportSubsetsProvider(
                    parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider(),
                    parameters.ConsoleContainerDeclaration.HelpExecuter(),
                    parameters.ConsoleContainerDeclaration.SubsetDescriptionProvider(),
                    parameters.ConsoleContainerDeclaration.DialogPresenter()));

                // Each exporter and importer builds its own XmlSubsetSerializerProvider from the
                // same subset type manager and XML serializer provider rather than sharing one
                // instance.
                var standaloneServerConfigurationExporter = container.RegisterSingleton(() =>
                    new Common.Configuration.ExportImport.StandaloneServerConfigurationExporter(
                        parameters.ScopeNodeContext.ConfigurationManager(),
                        new Enterprise.Configuration.Storage.XmlSubsetSerializerProvider(
                            parameters.ConsoleContainerDeclaration.SubsetTypeManager(),
                            parameters.ConsoleContainerDeclaration.CommonContainer.XmlSerializerProvider()),
                        parameters.ConsoleContainerDeclaration.CommonContainer.ProductVersion()));

                // Unlike the standalone exporter, this one also receives the subset description
                // provider.
                var profileConfigurationExporter = container.RegisterSingleton(() =>
                    new Common.Configuration.ExportImport.ProfileConfigurationExporter(
                        parameters.ScopeNodeContext.ConfigurationManager(),
                        new Enterprise.Configuration.Storage.XmlSubsetSerializerProvider(
                            parameters.ConsoleContainerDeclaration.SubsetTypeManager(),
                            parameters.ConsoleContainerDeclaration.CommonContainer.XmlSerializerProvider()),
                        parameters.ConsoleContainerDeclaration.CommonContainer.ProductVersion(),
                        parameters.ConsoleContainerDeclaration.SubsetDescriptionProvider()));

                // Importers additionally get the resource provider and the general logger.
                var standaloneServerConfigurationImporter = container.RegisterSingleton(() =>
                    new Common.Configuration.ExportImport.StandaloneServerConfigurationImporter(
                        parameters.ScopeNodeContext.ConfigurationManager(),
                        parameters.ConsoleContainerDeclaration.SubsetTypeManager(),
                        new Enterprise.Configuration.Storage.XmlSubsetSerializerProvider(
                            parameters.ConsoleContainerDeclaration.SubsetTypeManager(),
                            parameters.ConsoleContainerDeclaration.CommonContainer.XmlSerializerProvider()),
                        parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider(),
                        parameters.ConsoleContainerDeclaration.CommonContainer.ProductVersion(),
                        parameters.ConsoleContainerDeclaration.GeneralLogger()));

                // The subset type manager is passed twice here, once before the serializer
                // provider and once as the last argument.
                var profileConfigurationImporter = container.RegisterSingleton(() =>
                    new Common.Configuration.ExportImport.ProfileConfigurationImporter(
                        parameters.ScopeNodeContext.ConfigurationManager(),
                        parameters.ConsoleContainerDeclaration.SubsetTypeManager(),
                        new Enterprise.Configuration.Storage.XmlSubsetSerializerProvider(
                            parameters.ConsoleContainerDeclaration.SubsetTypeManager(),
                            parameters.ConsoleContainerDeclaration.CommonContainer.XmlSerializerProvider()),
                        parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider(),
                        parameters.ConsoleContainerDeclaration.CommonContainer.ProductVersion(),
                        parameters.ConsoleContainerDeclaration.GeneralLogger(),
                        parameters.ConsoleContainerDeclaration.SubsetDescriptionProvider(),
                        parameters.ConsoleContainerDeclaration.SubsetTypeManager()));

                // Bundles the four export/import services with file dialogs and settings. The
                // filter string is pairs of description and pattern separated by "|": with a
                // localized text of "All files" it becomes "*.kseconfig|*.kseconfig|All
                // files|*.*", giving two choices. "Configuration.kseconfig" is the file name
                // passed alongside it.
                var configurationExportImportViewModelParameters = container.RegisterSingleton(
                    () => new ConfigurationExportImportViewModelParameters(exportSubsetsProvider(),
                        standaloneServerConfigurationExporter(),
                        profileConfigurationExporter(),
                        standaloneServerConfigurationImporter(),
                        profileConfigurationImporter(),
                        parameters.ConsoleContainerDeclaration.SaveFileDialog(),
                        parameters.ConsoleContainerDeclaration.OpenFileDialog(),
                        parameters.ConsoleContainerDeclaration.TrackableAsyncOperationPerformer(),
                        parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider(),
                        "*.kseconfig|*.kseconfig|"
                        + parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_Common_FileDialogAllFilesFilter()
                        + "|*.*",
                        "Configuration.kseconfig",
                        CommonContainerDeclaration.ProfileCentralizationViewModel(),
                        _parameters.ConsoleContainerDeclaration.ErrorViewModelPresenter()));

                // Singleton wrapper over the parameters singleton, so calling it creates the
                // exporters and importers on first use.
                _configurationExportImportViewModel = container.RegisterSingleton(
                    () => new ConfigurationExportImportViewModel(configurationExportImportViewModelParameters()));

                // A new KsnAgreementDialog is created inside the view model factory, so it is
                // built once, together with the singleton view model.
                _ksnSettingsViewModel = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(() => _ksnSettingsViewModel,
                    pm => new KsnSettingsViewModel(
                        new KsnAgreementDialog(
                            parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider(),
                            parameters.ConsoleContainerDeclaration.DialogPresenter()),
                        parameters.ConsoleContainerDeclaration.UserFolderRequester(),
                        parameters.ConsoleContainerDeclaration.UserNotifier(),
                        parameters.ConsoleContainerDeclaration.HelpPresenter(),
                        parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider()),
                    (configurer, item) => configurer
                        .AddPersistedProperty(() => item.KsnCloudSettingsSubset));

                // Persists three properties of the proxy view model: the settings, the
                // authentication login and the authentication password.
                _proxySettings = CommonContainerDeclaration.RegisterSingletonWithPersistenceManager(
                    () => _proxySettings,
                    (pm) =>
                    new ProxySettingViewModel(
                        parameters.ConsoleContainerDeclaration.SubsetTypeManager(),
                        parameters.ConsoleContainerDeclaration.UserNameRequester()),
                    (configurator, model) => configurator
                        .AddPersistedProperty(() => model.Settings)
                        .AddPersistedProperty(() => model.ProxyAuthenticationLogin)
                            .AddPersistedProperty(() => model.ProxyAuthenticationPassword)
                        );
                // Passes the named type five values in this order: container, eager initializer,
                // context name, console declaration and the settings view model factory; the
                // factory is passed, not invoked, so no view model is created by this call here.
                OptionalContainerLoader.Load(
                    "Renvilia.Containers.ReactiveTests.Optional.Mmc.SettingsNodeOptionalContainer",
                    new object[]
                    {
                        container,
                        eagerObjectsInitializer,
                        scopeNodeContext.ContextName,
                        parameters.ConsoleContainerDeclaration,
                        _settingsPaneViewModel
                    });

                    // Assigned last; the result pane control comes from the common declaration,
                    // which in turn uses the pane factory passed to it above.
                    ResultPane = () => CommonContainerDeclaration.ResultPaneControl();

            }

            /// <summary>
            /// Shared declaration that supplies the persisted-singleton registration, the content
            /// pane trigger, the profile centralization view model and the result pane control.
            /// </summary>
            private ResultPaneCommonProfilesAwareContainerDeclaration CommonContainerDeclaration { get; }

            private readonly ContextBoundScopeNodeParameters _parameters;

            /// <summary>
            /// Factory for the pane view; read through the wrapper passed to the common
            /// declaration.
            /// </summary>
            private readonly Func<SettingsPane> _settingsPane;

            /// <summary>
            /// Singleton factory for the aggregate view model; also handed to the optional
            /// container loader.
            /// </summary>
            private readonly Func<SettingsPaneViewModel<IRenviliaDeploymentInformation>> _settingsPaneViewModel;

            private readonly Func<AccessControlViewModel> _accessControlViewModel;

            /// <summary>
            /// Singleton factory for the content pane trigger built by the common declaration.
            /// </summary>
            private readonly Func<ContentPanePresenter> _paneContentTrigger;

            /// <summary>
            /// Singleton logging view model, shared by the settings view model and the
            /// customize-levels dialog.
            /// </summary>
            private readonly Func<LoggingViewModel<IRenviliaDeploymentInformation>> _loggingViewModel;

            private readonly Func<LogFolderViewModel> _logFolderViewModel;

            private readonly Func<ConfigurationExportImportViewModel> _configurationExportImportViewModel;

            private readonly Func<BackupConfigurationViewModel> _backupConfigurationViewModel;

            private readonly Func<KsnSettingsViewModel> _ksnSettingsViewModel;

            /// <summary>
            /// Non-singleton factory; every call produces a fresh dialog.
            /// </summary>
            private readonly Func<SubsetEditingDialog> _customizeLoggingLevelsDialog;

            private readonly Func<ProxySettingViewModel> _proxySettings;

            /// <summary>
            /// Runs when the logging view model raises its request event; builds a new dialog
            /// through the factory and shows it with the console's dialog presenter.
            /// </summary>
            private void ShowCustomizeLoggingLevelsDialog()
            {
                _parameters.ConsoleContainerDeclaration.DialogPresenter().ShowDialog(_customizeLoggingLevelsDialog());
            }
        }
    }
}
