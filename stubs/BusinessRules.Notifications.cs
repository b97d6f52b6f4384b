// Stand-in for the maker's BusinessRules.Notifications (not available here): plain.
namespace BusinessRules.Notifications
{
    public interface INotificationServerActions
    {
    }

    public interface IObjectActionNotificationListener2
    {
    }

    public interface IScheduleWriteAccess
    {
    }
}
