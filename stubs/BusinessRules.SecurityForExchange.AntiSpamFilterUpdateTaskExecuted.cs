// Stand-in for the maker's BusinessRules.SecurityForExchange.AntiSpamFilterUpdateTaskExecuted (not available here): plain.
namespace BusinessRules.SecurityForExchange.AntiSpamFilterUpdateTaskExecuted
{
    public interface IAntiSpamFilterUpdateTaskExecutedNotificationListener
    {
    }
}

namespace BusinessRules.SecurityForExchange.AntiSpamFilterUpdateTaskExecuted
{
    public sealed class AntiSpamContainer
    {
        public System.Func<object> AsirGateway { get; } = () => null;

        public System.Func<global::Statistics.IOrderedLoaderController<IAntiSpamFilterUpdateTaskExecutedNotificationListener>> AntiSpamFilterUpdateTaskExecutedController { get; } = () => new global::Statistics.OrderedLoaderController<IAntiSpamFilterUpdateTaskExecutedNotificationListener>();

        public System.Func<global::Configuration.SecurityForExchange.Antispam.BusinessRules.IProfileSettingsForAntiSpamService> ProfileSettingsForAntiSpamServiceTransport { get; } = () => new global::Configuration.SecurityForExchange.Antispam.BusinessRules.ProfileSettingsForAntiSpamServiceTransport();
    }
}
