// Stand-in for the maker's Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel (not available here): plain.
namespace Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel
{
    public interface IExchangeWebServiceSettingsTester
    {
    }
}
