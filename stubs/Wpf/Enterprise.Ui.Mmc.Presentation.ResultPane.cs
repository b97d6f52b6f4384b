// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.ResultPane (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System.Windows;
using System;
using Ui.Mmc.Implementation.Commands;
using Ui.Mmc.Implementation.Nodes.Licensing.View;
using Ui.Mmc.Implementation.Nodes.Licensing.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.ResultPane
{
    public class AddDataWizardPresenter<T>
    {
        public AddDataWizardPresenter(Func<LicenseWizardViewModel, IDialogCloser, NavigationWindowViewModel> createAddLicenseViewModel, object value1, DialogPresenter dialogPresenter, Func<AddLicenseWizardView> value2, object value3)
        {
        }
    }

    public class ContentPanePresenter
    {
        public event Action ContentShowing;
        public event Action ContentHiding;
    }

    public enum ContentPanePresenterEvents
    {
    }

    public interface IResultPaneRefreshingManager
    {
        void AsyncRefresh();
    }

    public class LicensingPane : global::System.Windows.Controls.UserControl
    {
    }

    public class NotificationListPane : global::System.Windows.Controls.UserControl
    {
    }

    public class PaneRefresher
    {
        public PaneRefresher(ResultPaneRefreshingManager resultPaneRefreshingManager, PeriodicTriggerer periodicTriggerer)
        {
        }

        public void SetupAutomaticPageRefreshWithErrorIndication(TimeSpan timeSpan)
        {
        }
    }

    public class ProtectionPane : global::System.Windows.Controls.UserControl
    {
    }

    public class ReportsPane : global::System.Windows.Controls.UserControl
    {
    }

    public class ResultPaneInternalControl : global::System.Windows.Controls.UserControl
    {
    }

    public class ResultPaneParent : global::System.Windows.Controls.UserControl
    {
        public ResultPaneInternalControl PresentedContent { get; set; }
        public object FontFamily { get; set; }
        public object FontSize { get; set; }
    }

    public class ResultPaneRefreshingManager : global::Enterprise.Ui.Mmc.Presentation.ResultPane.IResultPaneRefreshingManager
    {
        public ResultPaneRefreshingManager(IMmcControlHost mmcControlHost, Func<IAsyncCommandExecuterWithAwaiter> asyncLoadCommand)
        {
        }

        public void AsyncRefresh()
        {
        }

        public void Initialize()
        {
        }
    }

    public class ResultPaneSettings
    {
        public object WithSaveCancelButtons { get; set; }
        public object WithHeader { get; set; }
        public object NodeName { get; set; }

        public static ResultPaneSettings CreateHeaderless(string empty)
        {
            return new ResultPaneSettings();
        }

        public static ResultPaneSettings CreateTopless(object value)
        {
            return new ResultPaneSettings();
        }

        public static ResultPaneSettings CreateWithHeader(object value, bool v)
        {
            return new ResultPaneSettings();
        }

        public static ResultPaneSettings CreateWithHeader(string v)
        {
            return new ResultPaneSettings();
        }
    }

    public class RootPane : global::System.Windows.Controls.UserControl
    {
    }

    public class SettingsPane : global::System.Windows.Controls.UserControl
    {
    }

    public class UnsavedResultPaneChangesWarner
    {
        public UnsavedResultPaneChangesWarner(IPersistenceManager persistenceManager, IUserNotifier userNotifier, IConfirmationRequester confirmationRequester, ITrackableAsyncOperationPerformer trackableAsyncOperationPerformer, IResourceProvider resourceProvider)
        {
        }

        public void OnNavigatingAwayFromResultPane()
        {
        }
    }

    public class UpdatesPane : global::System.Windows.Controls.UserControl
    {
    }
}

namespace Enterprise.Ui.Mmc.Presentation.ResultPane
{
    public class BusyResultPane : global::System.Windows.UIElement
    {
    }

    public class EmptyResultPane : global::System.Windows.UIElement
    {
    }

    public class ErrorResultPane : global::System.Windows.Controls.UserControl
    {
    }

    public class EventHandlingContentPanePresenter : global::Enterprise.Ui.Mmc.Presentation.ResultPane.ContentPanePresenter
    {
        public EventHandlingContentPanePresenter(IComponentLogger<ContentPanePresenterEvents> componentLogger, string name, Func<UIElement> getWrappedPane, IAsyncCommandExecuterWithAwaiter asyncCommandExecuterWithAwaiter, IAsyncCommandExecuter asyncCommandExecuter1, IAsyncCommandExecuter asyncCommandExecuter2, IMmcControlHost mmcControlHost)
        {
        }

        public UIElement EmptyPane { get; set; }
        public UIElement BusyPane { get; set; }
        public UIElement ErrorPane { get; set; }
        public ViewModelBasedErrorPresenter ErrorPresenter { get; set; }
        public IGeneralErrorPresenter MessageErrorPresenter { get; set; }
        public GreyingPresenter ControlGreyer { get; set; }
        public bool BlockInReload { get; set; }
    }

    public class ResultPaneNavigationManager
    {
        public ResultPaneNavigationManager(IMmcControlHost mmcControlHost, params Microsoft.ManagementConsole.ScopeNode[] navigableNodes)
        {
        }
    }
}

namespace Enterprise.Ui.Mmc.Presentation.ResultPane
{
    public class LicenseResultPane : global::System.Windows.Controls.UserControl
    {
    }
}
