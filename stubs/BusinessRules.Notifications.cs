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

namespace BusinessRules.Notifications
{
    public sealed class NotificationSender : IObjectActionNotificationListener2
    {
        public INotificationServerActions NotificationServerActions { get; } = new NotificationServerActionsStub();

        private sealed class NotificationServerActionsStub : INotificationServerActions
        {
        }
    }
}
