// Stand-in for the maker's Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel (not available here): plain.
using Configuration.SecurityForExchange.Protection;
using Enterprise.Common.ActingUser;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;

namespace Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel
{
    public class EmailSendingSettingsViewModel
    {
        public EmailSendingSettingsViewModel(IUserNameRequester userNameRequester, SubsetTypeManager subsetTypeManager, IExchangeWebServiceSettingsTester exchangeWebServiceSettingsTester, ProfileCentralizationViewModel profileCentralizationViewModel)
        {
        }

        public object EmailSendingSettings { get; set; }
        public object ExchangeWebServicesSettings { get; set; }
        public object AuthenticationLoginSubset { get; set; }
        public object AuthenticationPasswordSubset { get; set; }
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
