// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.Licensing.ViewModel (not available here): plain.
using Configuration.SecurityForExchange;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Common;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Services;
using Enterprise.Ui.Mmc;
using System;

namespace Ui.Mmc.Implementation.Nodes.Licensing.ViewModel
{
    public class AllLicensesWithSubscriptionViewModel
    {
        public AllLicensesWithSubscriptionViewModel(object value, SubscriptionLicensingViewModel subscriptionLicensingViewModel)
        {
        }
    }

    public class LicenseWizardViewModel
    {
    }

    public class LicensingPaneViewModel : global::Enterprise.Configuration.BatchLoading.IBatchLoadable
    {
        public LicensingPaneViewModel(AllLicensesWithSubscriptionViewModel allLicensesWithSubscriptionViewModel, ProfileCentralizationViewModel profileCentralizationViewModel, ExchangeMailboxCountProvider exchangeMailboxCountProvider, IResourceProvider resourceProvider, string profileName)
        {
        }

        public object ProfileCentralizationSubset { get; set; }
        public object DeploymentInformation { get; set; }
        public object MailboxCountList { get; set; }
        public object ProfilesList { get; set; }
        public object MailboxCountSubset { get; set; }
        public object ServerProductInstallationList { get; set; }
    }

    public class SubscriptionLicensingViewModel : global::Ui.Mmc.Implementation.Nodes.ProfileList.ViewModel.ProfileDashboardLicenseViewModel, global::Enterprise.Configuration.BatchLoading.IBatchLoadable
    {
        public SubscriptionLicensingViewModel(Action notifyLicenseUpdated, LicensingUiServices licensingUiServices, IProductUserRoles productUserRoles, global::Microsoft.ManagementConsole.ScopeNode profileListNode, ProfileCentralizationViewModel profileCentralizationViewModel, IMmcControlHost mmcControlHost, IResourceProvider resourceProvider)
        {
        }

        public object ActivationTicketRefreshStatusSubset { get; set; }
    }
}

namespace Ui.Mmc.Implementation.Nodes.Licensing.ViewModel
{
    public class LicenseAddViewModel
    {
        public LicenseAddViewModel(LicenseWizardViewModel wizardViewModel, object value, IResourceProvider resourceProvider, HelpPresenter helpPresenter)
        {
        }
    }

    public class LicenseLoadViewModel
    {
        public LicenseLoadViewModel(LicenseWizardViewModel wizardViewModel, IJobExecuter jobExecuter, IUiJobExecuter uiJobExecuter, ILicensingProvider licensingProvider, IResourceProvider resourceProvider)
        {
        }
    }

    public class LicenseResultViewModel
    {
        public LicenseResultViewModel(IResourceProvider resourceProvider, LicenseWizardViewModel wizardViewModel)
        {
        }
    }
}

namespace Ui.Mmc.Implementation.Nodes.Licensing.ViewModel
{
    public class LicenseLoadView : global::System.Windows.Controls.UserControl
    {
    }
}
