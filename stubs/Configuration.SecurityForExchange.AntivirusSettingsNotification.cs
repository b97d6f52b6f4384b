// Stand-in for the maker's Configuration.SecurityForExchange.AntivirusSettingsNotification (not available here): plain.
namespace Configuration.SecurityForExchange.AntivirusSettingsNotification
{
    public interface IAntivirusSettingsChangedNorificationListenerController
    {
    }
}

namespace Configuration.SecurityForExchange.AntivirusSettingsNotification
{
    public sealed class AntivirusSettingsChangedNotificationController : IAntivirusSettingsChangedNorificationListenerController
    {
    }

    public sealed class AntivirusAntispamControllerContainer
    {
        public System.Func<IAntivirusSettingsChangedNorificationListenerController> EntriiAntivirusSettingsChangedNotificationController { get; } = () => new AntivirusSettingsChangedNotificationController();
    }
}
