// Stand-in for the maker's Enterprise.Ui.Mmc (not available here): plain.
using System;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Common.Ui;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.InputServices;
using Microsoft.ManagementConsole;

namespace Enterprise.Ui.Mmc
{
    public static class ResultPaneNavigationManagerFactoryExtensions
    {
        public static global::Enterprise.Ui.Mmc.Presentation.ResultPane.ResultPaneNavigationManager Create(this global::Common.Scheduling.IResultPaneNavigationManagerFactory factory, IMmcControlHost mmcControlHost)
        {
            return ((global::Ui.Mmc.Implementation.Nodes.Dashboard.ViewModel.ResultPaneNavigationManagerFactory)factory).Create(mmcControlHost);
        }
    }

    public abstract class WpfScopeNode : ScopeNode, IScopeNode, IDisposable
    {
        protected WpfScopeNode(SilentableErrorPresenter silentableErrorPresenter, IGuard guard, bool hideExpandIcon)
        {
        }

        public void SelectByAllViews()
        {
        }

        public virtual void Dispose()
        {
        }

        protected abstract IResultPane CreateResultPane(IMmcControlHost mmcControlHost);
    }

    public interface IMmcControlHost
    {
        event Action Hiding;

        event Action Showing;

        void SubscribeOnRefreshing(Action refresh);
    }
}

namespace Enterprise.Ui.Mmc
{
    public class ErrorPresenter : global::Enterprise.Ui.Mmc.Presentation.ViewModel.IErrorViewModelPresenter
    {
        public ErrorPresenter(object errorDialogPresenter, object errorFilter, ISynchronizationContext synchronizationContext, IResourceProvider resourceProvider)
        {
        }
    }

    public interface IScopeNode
    {
        void SelectByAllViews();
    }
}
