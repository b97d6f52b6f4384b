/*
 * Defines the notifications scope node in the MMC console and the container that builds its result
 * pane. The node's constructor sets its display name, icon and help topic. When a result pane is
 * requested, CreateScopeNodeResultPaneDescriptor wraps the node's context in a new
 * ResultPaneContainer. That container registers singletons in the supplied lite container:
 * template editors with their edit queues, default notification values, email settings and the
 * notification list view model, some of them tied to a persistence manager. The factories reach
 * one another through the returned delegates, and some of those delegates are fields assigned
 * later in the constructor.
 */
using System;
using Common.Containers;
using Configuration.SecurityForExchange.Notifications;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
using Ui.Mmc.Implementation;
using Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel;
using Ui.Mmc.Implementation.Nodes.Notifications.View;
using Ui.Mmc.Implementation.Nodes.Notifications.ViewModel;
using Ui.Mmc.Implementation.ViewModel.Features;

namespace Renvilia.Containers.Mmc.ScopeNodes.Notifications
{
    /// <summary>
    /// Узел Уведомления.
    /// </summary>
    public sealed class NotificationsScopeNode : ProductScopeNodeBase
    {
        /// <summary>
        /// Only stored by the constructor; it is used later to build the result pane.
        /// </summary>
        readonly IConfigurableBoundScopeNodeContext _scopeNodeContext;

        public NotificationsScopeNode(MmcConsoleContainer consoleContainerDeclaration, IConfigurableBoundScopeNodeContext scopeNodeContext, ProfileCentralizationState profileCentralizationState)
            : base(consoleContainerDeclaration, true)
        {
            _scopeNodeContext = scopeNodeContext;
            DisplayName = consoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke().GetString_Notifications_SubsystemName();
            // The icon and the selected icon share one index, chosen from two by whether the
            // profile is a centralized shared profile; every other state gets the second index.
            ImageIndex = SelectedImageIndex = profileCentralizationState == ProfileCentralizationState.CentralizedSharedProfile ? 16 : 2;
            HelpTopicId = "NotificationsNode_General";
        }

        /// <summary>
        /// Builds a fresh ResultPaneContainer on each call from the control host, the console
        /// declaration and the stored context; the node's runtime type name serves as the scope
        /// node name.
        /// </summary>
        protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(IMmcControlHost mmcControlHost, ILiteContainerContentManager container, IEagerObjectsInitializer objectsInitializer)
        {
            return new ScopeNodeResultPaneDescriptor(new ResultPaneContainer(container, objectsInitializer, new ContextBoundScopeNodeParameters(mmcControlHost, ConsoleContainerDeclaration, _scopeNodeContext), _scopeNodeContext, GetType().Name));
        }

        sealed class ResultPaneContainer : ResultPaneContainerDeclarationBase
        {
            /// <summary>
            /// Accessors returned by the container registrations; any accessor read inside a
            /// factory lambda must be assigned before that lambda runs.
            /// </summary>
            private readonly Func<FeaturesViewModel> _featuresViewModel;
            private readonly Func<NotificationListPane> _notificationListPane;
            private readonly Func<NotificationListViewModel> _notificationListViewModel;
            private readonly Func<ContentPanePresenter> _paneContentTrigger;
            private readonly Func<EmailSendingSettingsViewModel> _emailSendingSettingsViewModel;
            private readonly Func<RenviliaEmailConfigurationProvider> _renviliaEmailConfigurationProvider;
            private readonly ContextBoundScopeNodeParameters _parameters;

            public ResultPaneContainer(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, ContextBoundScopeNodeParameters parameters, IConfigurableBoundScopeNodeContext scopeNodeContext, string scopeNodeName)
                : base(scopeNodeName)
            {
                _parameters = parameters;
                var resourceProvider = parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider;
                // The pane and content-trigger callbacks are wrapped in lambdas because
                // _notificationListPane and _paneContentTrigger are still null here, so passing
                // the fields themselves would pass null. The header text is read from the resource
                // provider each time the settings callback runs.
                var common = new ResultPaneCommonProfilesAwareContainerDeclaration(container, eagerObjectsInitializer, parameters, () => _notificationListPane.Invoke(), () => _paneContentTrigger.Invoke(), () => ResultPaneSettings.CreateWithHeader(resourceProvider.Invoke().GetString_Notifications_SubsystemName(), true), scopeNodeName, false);
                // The DataContext comes from _notificationListViewModel, which is assigned further
                // down, so this factory works only if it runs after the constructor has finished.
                _notificationListPane = container.RegisterSingleton(() => new NotificationListPane { DataContext = _notificationListViewModel.Invoke() });
                // The factory receives a getter for the very field being assigned, which is still
                // null at this point; Model is the persisted property.
                _featuresViewModel = common.RegisterSingletonWithPersistenceManager(() => _featuresViewModel, _ => new FeaturesViewModel(), (configurer, item) => configurer.AddPersistedProperty(() => item.Model, false));

                // Each editor gets its own queue from CreateMaximumOneElementQueue; the mail queue
                // is also passed to the optional loader at the end.
                var mailTemplateEditsQueue = container.RegisterSingleton(BlockingQueue<MailTemplateEditorViewModel>.CreateMaximumOneElementQueue);
                var notificationTemplateEditsQueue = container.RegisterSingleton(BlockingQueue<NotificationTemplateEditorViewModel>.CreateMaximumOneElementQueue);

                // Both editors take the resources, dialog presenter and help executer from the
                // console declaration and differ only in editor type and queue.
                var mailTemplateEditor = container.RegisterSingleton(() => new MailTemplateEditor(resourceProvider.Invoke(), parameters.ConsoleContainerDeclaration.DialogPresenter.Invoke(), mailTemplateEditsQueue.Invoke(), parameters.ConsoleContainerDeclaration.HelpExecuter.Invoke()));
                var notificationTemplateEditor = container.RegisterSingleton(() => new NotificationTemplateEditor(resourceProvider.Invoke(), parameters.ConsoleContainerDeclaration.DialogPresenter.Invoke(), notificationTemplateEditsQueue.Invoke(), parameters.ConsoleContainerDeclaration.HelpExecuter.Invoke()));

                // Needs the user-name requester, the subset type manager, the context's Exchange
                // Web Services settings tester and the shared profile centralization view model.
                // Four properties are persisted, and ExchangeWebServicesSettings is the only one
                // passed true.
                _emailSendingSettingsViewModel = common.RegisterSingletonWithPersistenceManager(() => _emailSendingSettingsViewModel,
                     _ => new EmailSendingSettingsViewModel(
                         parameters.ConsoleContainerDeclaration.UserNameRequester.Invoke(),
                         parameters.ConsoleContainerDeclaration.SubsetTypeManager.Invoke(),
                         scopeNodeContext.ExchangeWebServiceSettingsTester.Invoke(),
                         common.ProfileCentralizationViewModel.Invoke()),
                        (configurer, item) => configurer
                            .AddPersistedProperty(() => item.EmailSendingSettings, false)
                            .AddPersistedProperty(() => item.ExchangeWebServicesSettings, true)
                            .AddPersistedProperty(() => item.AuthenticationLoginSubset, false)
                            .AddPersistedProperty(() => item.AuthenticationPasswordSubset, false));

                // Both default sets are produced by their providers' Build calls and registered as
                // singletons. Both go to the list view model, and this first set also goes to the
                // optional loader.
                var defaultNotificationSettings = container.RegisterSingleton(() => new NotificationListSubset5DefaultValuesProvider(_parameters.ConsoleContainerDeclaration.SubsetTypeManager.Invoke(), _parameters.ConsoleContainerDeclaration.CommonContainer.ResourceProvider.Invoke()).Build());
                var antispamDefaultNotificationSettings = container.RegisterSingleton(() => new AntispamNotificationSubsetDefaultValuesProvider(_parameters.ConsoleContainerDeclaration.SubsetTypeManager.Invoke(), resourceProvider.Invoke()).Build());
                
                // Its EmailSendingSettings is persisted with the flag true, and the warning view
                // model below reads from this provider.
                _renviliaEmailConfigurationProvider = common.RegisterSingletonWithPersistenceManager(() => _renviliaEmailConfigurationProvider, _ => new RenviliaEmailConfigurationProvider(),
                        (configurer, item) => configurer.AddPersistedProperty(() => item.EmailSendingSettings, true));
                
                // Pairs the localized notifications-will-not-be-sent text with the email
                // configuration provider.
                var notificationsEmailConfigurationViewModel = container.RegisterSingleton(() => new EmailConfigurationWarningViewModel(resourceProvider.Invoke().GetString_NotificationsWillNotSent(), _renviliaEmailConfigurationProvider.Invoke(), resourceProvider.Invoke()));
                
                // Draws on every component registered above; the notification list subset and the
                // antispam notification subset are its persisted properties.
                _notificationListViewModel = common.RegisterSingletonWithPersistenceManager(() => _notificationListViewModel,
                    _ => new NotificationListViewModel(
                        resourceProvider.Invoke(), common.ProfileCentralizationViewModel.Invoke(), 
                        mailTemplateEditor.Invoke(), notificationTemplateEditor.Invoke(), 
                        _emailSendingSettingsViewModel.Invoke(), defaultNotificationSettings.Invoke(), antispamDefaultNotificationSettings.Invoke(), notificationsEmailConfigurationViewModel.Invoke()),
                    (configurer, item) => configurer.AddPersistedProperty(() => item.NotificationListSubset, false).AddPersistedProperty(() => item.AntispamNotificationSubset, false));
                // This is the last field to be assigned, which is why the common declaration was
                // given a wrapper lambda instead of this field.
                _paneContentTrigger = container.RegisterSingleton(common.CreateFancyContentPaneTrigger);
                // The pane control comes from the common declaration, not from
                // _notificationListPane directly.
                ResultPane = () => common.ResultPaneControl.Invoke();

                // The loader receives a fully qualified type name together with the registered
                // pieces, including the mail template edit queue, the list view model, the
                // configuration manager and the default notification values.
                OptionalContainerLoader.Load("Renvilia.Containers.ReactiveTests.Optional.Mmc.NotificationsNodeTestContainer",
                container, eagerObjectsInitializer, parameters.ConsoleContainerDeclaration, common, mailTemplateEditsQueue, _notificationListViewModel, 
                parameters.ScopeNodeContext.ConfigurationManager, defaultNotificationSettings, scopeNodeName);
            }
        }
    }
}
