/*
 * Puts a password prompt in front of a protected scope node: the supplied node is added as a child
 * and selected only from the callback handed to the password view model. The base class builds a
 * per-pane lite container and asks CreateScopeNodeResultPaneDescriptor for the pane. The nested
 * ResultPaneContainer then registers a password view and a content trigger in that container and
 * passes both to a shared result pane declaration. The view model gets the advanced protection
 * settings from local storage, along with the console user notifier.
 */
using Enterprise.Common.Localizing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Subsets.AdvancedProtection;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.Presentation.AdvancedProtection;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel;
using System;
using System.Windows;
using ContentControl = System.Windows.Controls.ContentControl;

namespace Renvilia.Containers.Mmc.ScopeNodes
{
    public class PasswordProtectionScopeNode : ProductScopeNodeBase
    {
        readonly IScopeNodeContext _scopeNodeContext;
        readonly Microsoft.ManagementConsole.ScopeNode _protectedNode;

        public PasswordProtectionScopeNode(MmcConsoleContainer consoleContainerDeclaration, IScopeNodeContext scopeNodeContext, Microsoft.ManagementConsole.ScopeNode protectedNode)
            : base(consoleContainerDeclaration, false)
        {
            _scopeNodeContext = scopeNodeContext;
            _protectedNode = protectedNode;

            DisplayName = consoleContainerDeclaration.CommonContainer.ResourceProvider().GetString_AdvancedProtection_AuthorizationNode();
            ImageIndex = 0;
            SelectedImageIndex = 0;

            HelpTopicId = "Help_General";
        }

        protected override ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(
            IMmcControlHost mmcControlHost,
            ILiteContainerContentManager container,
            IEagerObjectsInitializer objectsInitializer)
        {
            // In the callback the protected node is added first, so it is already in the tree when
            // it is selected in all views.
            return new ScopeNodeResultPaneDescriptor(new ResultPaneContainer(container, objectsInitializer, GetType().Name, new ContextBoundScopeNodeParameters(mmcControlHost, ConsoleContainerDeclaration, _scopeNodeContext), () =>
            {
                Children.Add(_protectedNode);
                ((IScopeNode)_protectedNode).SelectByAllViews();
            }));
        }

        sealed class ResultPaneContainer : ResultPaneContainerDeclarationBase
        {
            readonly Func<EnterPasswordView> _passwordPane;
            readonly Func<ContentPanePresenter> _paneContentTrigger;

            public ResultPaneContainer(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, string scopeNodeName, ContextBoundScopeNodeParameters parameters, Action onAuthenticated)
                : base(scopeNodeName)
            {
                var common = parameters.ConsoleContainerDeclaration.CommonContainer;
                // The pane and trigger are passed as lambdas that read the fields later, because
                // _passwordPane and _paneContentTrigger are assigned only below; invoking those
                // lambdas before this constructor finishes would call a null delegate.
                var resultPaneCommon = new ResultPaneCommonContainerDeclaration(container, eagerObjectsInitializer, parameters, () =>_passwordPane(),
                    () => _paneContentTrigger(), () => ResultPaneSettings.CreateTopless(common.ResourceProvider().GetString_AdvancedProtection_AuthorizationNode()), scopeNodeName, false, true);

                // The trigger is built by the common declaration's own factory method and
                // registered as a singleton in this pane's container.
                _paneContentTrigger = container.RegisterSingleton(resultPaneCommon.CreateFancyContentPaneTrigger);

                // As a singleton, the view and its view model are created on first request; the
                // advanced protection subset is loaded at that moment, not when the container is
                // set up.
                _passwordPane = container.RegisterSingleton(() => new EnterPasswordView
                {
                    DataContext =
                        new EnterPasswordViewModel(onAuthenticated,
                            parameters.ConsoleContainerDeclaration.LocalStorage().Load<IAdvancedProtectionSubset>(),
                            parameters.ConsoleContainerDeclaration.UserNotifier(),
                            common.ResourceProvider())
                });
                // The base class reads ResultPane after registration closes; it defers to the
                // control built by the common declaration.
                ResultPane = () => resultPaneCommon.ResultPaneControl();
            }
        }
    }
}
