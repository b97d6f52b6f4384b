/*
 * Base for the product's MMC scope nodes: it logs the creation and disposal of each node, builds a
 * fresh lite container for every result pane, and wraps the pane so that its destruction is logged
 * too. A subclass supplies only CreateScopeNodeResultPaneDescriptor, which registers its objects
 * in the given container. CreateResultPane then closes registration, logs, builds the WPF content
 * and returns the wrapped pane. Helpers let subclasses swap their child nodes and add items to the
 * actions pane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Common.Logging;
using Enterprise.Common.Localizing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Threading;
using Enterprise.Common.Ui;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.MmcActions;
using ContentControl = System.Windows.Controls.ContentControl;

namespace Renvilia.Containers.Mmc.ScopeNodes
{
    public abstract class ProductScopeNodeBase : WpfScopeNode
    {
        /// <summary>
        /// Called once per result pane with a container still open for registration; everything
        /// must be registered before returning, because registration is closed right afterwards.
        /// </summary>
        protected abstract ScopeNodeResultPaneDescriptor CreateScopeNodeResultPaneDescriptor(
            IMmcControlHost mmcControlHost,
            ILiteContainerContentManager container,
            IEagerObjectsInitializer objectsInitializer);

        protected ProductScopeNodeBase(MmcConsoleContainer consoleContainerDeclaration, bool hideExpandIcon)
            : base(consoleContainerDeclaration.ErrorPresenter(), consoleContainerDeclaration.ProductServicesGuard(), hideExpandIcon)
        {
            ConsoleContainerDeclaration = consoleContainerDeclaration;
            // Logged under the runtime type name, so a subclass such as
            // PasswordProtectionScopeNode appears under its own name.
            ConsoleContainerDeclaration.ScopeNodeLifeCycleLogger().Write(GetType().Name, ScopeNodeLifeCycleEvents.ScopeNodeCreated);
        }

        public override void Dispose()
        {
            base.Dispose();
            // The destroyed event is written after base disposal, so it follows whatever cleanup
            // WpfScopeNode performs.
            ConsoleContainerDeclaration.ScopeNodeLifeCycleLogger().Write(GetType().Name, ScopeNodeLifeCycleEvents.ScopeNodeDestroyed);
        }

        protected MmcConsoleContainer ConsoleContainerDeclaration { get; }

        protected void ReplaceChildren(IEnumerable<Microsoft.ManagementConsole.ScopeNode> newChildren)
        {
            // The current children are snapshotted before Clear, since afterwards nothing would be
            // left to dispose.
            var childrenToDelete = Children.Cast<Microsoft.ManagementConsole.ScopeNode>().ToArray();

            Children.Clear();
            // The new children are materialized once, so a lazy sequence is enumerated a single
            // time.
            Children.AddRange(newChildren.ToArray());

            // Disposal of the old nodes is queued on the common command executer rather than run
            // inline, so they are already detached from the tree; when they are disposed depends
            // on that executer.
            ConsoleContainerDeclaration.CommonCommandExecuter().Add(() =>
            {
                foreach (var node in childrenToDelete)
                {
                    node.DisposeIfDisposable();
                }
            });
        }

        protected override IResultPane CreateResultPane(IMmcControlHost mmcControlHost)
        {
            // Each result pane gets its own container, named after the runtime type.
            var scopeNodeContainer = CreateScopeNodeContainer();
            var objectsInitializer = new EagerObjectsInitializer(scopeNodeContainer);

            var descriptor = CreateScopeNodeResultPaneDescriptor(mmcControlHost, scopeNodeContainer, objectsInitializer);

            // Registration must be closed after the subclass has registered and before
            // ResultPane() is invoked below.
            scopeNodeContainer.OnProvidersRegistrationIsComplete();

            var lifeCycleLogger = ConsoleContainerDeclaration.ScopeNodeLifeCycleLogger();
            // The name used for the pane events comes from the descriptor, not from GetType, so it
            // matches whatever the subclass passed to its result pane container.
            var scopeNodeName = descriptor.ResultPaneContainer.ScopeNodeName;

            lifeCycleLogger.Write(scopeNodeName, ScopeNodeLifeCycleEvents.ScopeNodePaneCreated);

            // Создание результирующей панели
            var resultPane = new ContentControl { Content = descriptor.ResultPaneContainer.ResultPane() };
            // descriptor.Refresh is handed on, so refreshing the pane runs the node-specific
            // refresh.
            var liteContainerBasedResultPane = new LiteContainerBasedResultPane(scopeNodeContainer, resultPane, descriptor.Refresh);

            // Обертка для писателя лога
            return new ResultPaneDisposableWrapper(liteContainerBasedResultPane, () => lifeCycleLogger.Write(scopeNodeName, ScopeNodeLifeCycleEvents.ScopeNodePaneDestroyed));
        }

        /// <summary>
        /// Класс для подписки лога на создание/удаление панели.
        /// </summary>
        sealed class ResultPaneDisposableWrapper : IResultPane
        {
            readonly Action _onDisposed;
            readonly IResultPane _resultPane;

            public ResultPaneDisposableWrapper(IResultPane resultPane, Action onDisposed)
            {
                _resultPane = resultPane;
                _onDisposed = onDisposed;
            }

            public UIElement Pane { get { return _resultPane.Pane; } }

            /// <summary>
            /// The inner pane is disposed before the callback runs, so the pane destroyed entry is
            /// logged only after disposal has finished.
            /// </summary>
            public void Dispose()
            {
                _resultPane.Dispose();
                _onDisposed();
            }

            public void Refresh()
            {
                _resultPane.Refresh();
            }
        }

        /// <summary>
        /// Container name is the runtime type name, the same one used in the node's life cycle log
        /// entries.
        /// </summary>
        protected ILiteContainer CreateScopeNodeContainer()
        {
            return ConsoleContainerDeclaration.LiteContainerFactory().CreateContainer(GetType().Name);
        }

        protected void AddActionsPaneItem(ICommand command, string displayName, string description, int imageIndex, IGeneralErrorPresenter errorPresenter)
        {
            var action = new MmcAction
            {
                DisplayName = displayName,
                Description = description,
                ImageIndex = imageIndex,

                Command = command,
                ErrorPresenter = errorPresenter
            };

            // Each call appends a new item; nothing checks for an existing item with the same name
            // or command.
            ActionsPaneItems.Add(action.ToActionPaneItem());
        }

    }
}
