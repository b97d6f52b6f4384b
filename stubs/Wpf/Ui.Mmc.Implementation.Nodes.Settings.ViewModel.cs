// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.Settings.ViewModel (not available here): plain.
using Configuration.SecurityForExchange;
using Enterprise.Common.ActingUser;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.Controls.Logging.ViewModel;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using Ui.Mmc.Implementation.Controls.Configuration.ViewModel;

namespace Ui.Mmc.Implementation.Nodes.Settings.ViewModel
{
    public class ProxySettingViewModel
    {
        public ProxySettingViewModel(SubsetTypeManager subsetTypeManager, IUserNameRequester userNameRequester)
        {
        }

        public object Settings { get; set; }
        public object ProxyAuthenticationLogin { get; set; }
        public object ProxyAuthenticationPassword { get; set; }
    }

    public class SettingsPaneViewModel<T>
    {
        public SettingsPaneViewModel(AccessControlViewModel accessControlViewModel, LoggingViewModel<IRenviliaDeploymentInformation> loggingViewModel, LogFolderViewModel logFolderViewModel, BackupConfigurationViewModel backupConfigurationViewModel, ConfigurationExportImportViewModel configurationExportImportViewModel, KsnSettingsViewModel ksnSettingsViewModel, ProfileCentralizationViewModel profileCentralizationViewModel, ProxySettingViewModel proxySettingViewModel)
        {
        }
    }
}
