// Stand-in for the maker's Configuration.SecurityForExchange.AntivirusSettingsNotification (not available here): plain.
namespace Configuration.SecurityForExchange.AntivirusSettingsNotification
{
    public interface IAntivirusSettingsChangedNorificationListenerController
    {
    }
}
