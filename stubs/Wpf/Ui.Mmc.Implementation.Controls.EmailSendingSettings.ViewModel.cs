// Stand-in for the maker's Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel (not available here): plain.
using Enterprise.Common.ActingUser;
using Enterprise.Common.Localizing;
using Enterprise.Common.Services;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;

namespace Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel
{
    public class EmailSendingSettingsViewModel
    {
        public EmailSendingSettingsViewModel(ActiveDirectoryUserNamePicker activeDirectoryUserNamePicker, SubsetTypeManager subsetTypeManager, ExchangeWebServiceSettingsTester exchangeWebServiceSettingsTester)
        {
        }

        public EmailSendingSettingsViewModel(IUserNameRequester userNameRequester, SubsetTypeManager subsetTypeManager, IExchangeWebServiceSettingsTester exchangeWebServiceSettingsTester, ProfileCentralizationViewModel profileCentralizationViewModel)
        {
        }

        public object EmailSendingSettings { get; set; }
        public object ExchangeWebServicesSettings { get; set; }
        public object AuthenticationLoginSubset { get; set; }
        public object AuthenticationPasswordSubset { get; set; }
        public System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> PersistedProperties { get; } = System.Array.Empty<System.Reflection.PropertyInfo>();
    }
}

namespace Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel
{
    public class ExchangeWebServiceSettingsTester : global::Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel.IExchangeWebServiceSettingsTester
    {
        public ExchangeWebServiceSettingsTester(IExchangeWebServiceTester exchangeWebServiceTester, RemoteOperationTester remoteOperationTester, IResourceProvider resourceProvider)
        {
        }
    }
}

namespace Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel
{
    public class EdgeStepControl : global::System.Windows.Controls.UserControl
    {
    }

    public class KsnAwareProxySettingViewModel
    {
        public KsnAwareProxySettingViewModel(SubsetTypeManager subsetTypeManager, ActiveDirectoryUserNamePicker activeDirectoryUserNamePicker)
        {
        }

        public System.Collections.Generic.IEnumerable<System.Reflection.PropertyInfo> PersistedProperties { get; } = System.Array.Empty<System.Reflection.PropertyInfo>();
    }

    public class NotificationSettings : global::System.Windows.Controls.UserControl
    {
    }

    public class ProtectionSettings : global::System.Windows.Controls.UserControl
    {
    }
}
