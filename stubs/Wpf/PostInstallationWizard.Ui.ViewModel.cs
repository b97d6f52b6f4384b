// Stand-in for the maker's PostInstallationWizard.Ui.ViewModel (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using PostInstallationWizard.Ui.Commands;
using Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel;

namespace PostInstallationWizard.Ui.ViewModel
{
    public class RenviliaKsnSettingsViewModel
    {
        public global::Configuration.SecurityForExchange.Antispam.BusinessRules.IAntispamAdvancedSettings2 AntispamAdvancedSettings { get; set; }

        public global::Configuration.SecurityForExchange.Ksn.IKsnCloudSettingsSubset4 KsnCloudSettingsSubset { get; set; }

        public object ContentReputationSettings { get; set; }

        public global::Configuration.SecurityForExchange.Antivirus.ICommonAntivirusSettings2 CommonAntivirusSettings { get; set; }
    }

    public class AntispamAndAntivirusAutoUpdatesViewModel
    {
        public AntispamAndAntivirusAutoUpdatesViewModel(object v)
        {
        }

        public object DefaultAntispamUpdateSchedule { get; set; }
        public object DefaultAntivirusUpdateSchedule { get; set; }
        public System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> PersistedProperties { get; } = System.Array.Empty<System.Reflection.PropertyInfo>();
        public object RunUpdatesIfEnabled { get; } = new CommandSkeleton(() => { });
    }
}

namespace PostInstallationWizard.Ui.ViewModel
{
    public class ErrorView : global::System.Windows.Controls.UserControl
    {
    }

    public class FinishMessageViewModel
    {
        public object Message { get; set; }
    }

    public class FinishViewModel
    {
        public FinishViewModel(AsyncCommandExecuter asyncCommandExecuter, ViewPresenter viewPresenter, MessageViewModel messageViewModel, FinishMessageViewModel finishMessageViewModel, NavigationErrorViewModel navigationErrorViewModel)
        {
        }
    }

    public interface IViewFactory
    {
    }

    public class KsnAwareUpdaterPageViewModel
    {
        public KsnAwareUpdaterPageViewModel(KsnAwareProxySettingViewModel ksnAwareProxySettingViewModel, IResourceProvider resourceProvider)
        {
        }

        public object ProxySettings { get; set; }
    }

    public class MessageViewModel
    {
        public object Message { get; set; }
    }

    public class NotificationsViewModel
    {
        public NotificationsViewModel(EmailSendingSettingsViewModel emailSendingSettingsViewModel, SubsetTypeManager subsetTypeManager)
        {
        }
    }

    public class StartViewModel
    {
        public StartViewModel(EmptyAsyncCommand emptyAsyncCommand, ViewPresenter viewPresenter, MessageViewModel messageViewModel, object v, NavigationErrorViewModel navigationErrorViewModel)
        {
        }
    }
}
