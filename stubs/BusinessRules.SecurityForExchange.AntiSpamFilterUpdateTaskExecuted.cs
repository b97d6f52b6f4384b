// Stand-in for the maker's BusinessRules.SecurityForExchange.AntiSpamFilterUpdateTaskExecuted (not available here): plain.
namespace BusinessRules.SecurityForExchange.AntiSpamFilterUpdateTaskExecuted
{
    public interface IAntiSpamFilterUpdateTaskExecutedNotificationListener
    {
    }
}
