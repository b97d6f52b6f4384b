// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel (not available here): plain.
using Enterprise.Ui.Mmc.ConnectionManagement;
using System;
using Enterprise.Common;
using Enterprise.Common.ActingUser;
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Subsets.AdvancedProtection;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.MmcActions;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Ui.Mmc.Implementation.Commands;
using Ui.Mmc.Implementation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel
{
    public class EnterPasswordView : global::System.Windows.Controls.UserControl
    {
    }

    public class RefreshingErrorPaneViewModel
    {
        public RefreshingErrorPaneViewModel(ViewModelBasedErrorPresenter viewModelBasedErrorPresenter, IResultPaneRefreshingManager resultPaneRefreshingManager)
        {
        }
    }

    public class ResultPaneParentViewModel
    {
        public ResultPaneParentViewModel(HelpExecuter helpExecuter)
        {
        }

        public ValidationViewModel Validation { get; set; } = new ValidationViewModel();
        public IAsyncCommandExecuter SaveCommand { get; set; }
        public IAsyncCommandExecuter CancelCommand { get; set; }
        public object ButtonsAreVisible { get; set; }
        public CommandSkeleton RefreshCommand { get; set; }
        public object HeaderIsVisible { get; set; }
        public object NodeName { get; set; }
    }

    public class RootPaneViewModel
    {
        public ServerConnectionManager ServerConnectionManager { get; set; }

        public ServerConnectionManager ServerNodeContainer { get; set; }

        public RootPaneViewModel(IResourceProvider resourceProvider, IProductUserRoles productUserRoles)
        {
        }

        public IMmcControlHost MmcControlHost { get; set; }
        public string VersionInfo { get; set; }
        public MmcAction RemoveServerAction { get; set; }
    }
}

namespace Enterprise.Ui.Mmc.Presentation.ResultPane.ViewModel
{
    public class EnterPasswordViewModel
    {
        public EnterPasswordViewModel(Action onAuthenticated, IAdvancedProtectionSubset advancedProtectionSubset, SilentableUserNotifier silentableUserNotifier, IResourceProvider resourceProvider)
        {
        }
    }
}
