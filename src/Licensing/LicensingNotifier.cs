using Configuration.SecurityForExchange;
using Configuration.SecurityForExchange.Notifications;
using Common.Notifications;
using Enterprise.Notifications;

namespace Renvilia.Containers.Licensing
{
    /// <summary>
    /// Licensing notifier.
    /// </summary>
    public sealed class LicensingNotifier : INotifier
    {
        private readonly NotifierFactory _notifierFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicensingNotifier"/> class.
        /// </summary>
        /// <param name="notifierFactory">Notifier factory.</param>
        public LicensingNotifier(NotifierFactory notifierFactory)
        {
            _notifierFactory = notifierFactory;
        }

        /// <summary>
        /// Gets or sets the notification list setting subset
        /// </summary>
        /// <value>The notification list setting subset.</value>
        public INotificationListSubset5 NotificationListSubset { get; set; }

        /// <summary>
        /// Gets or sets the email sending settings subset.
        /// </summary>
        /// <value>The email sending settings subset.</value>
        public IEmailSendingSettingsSubset EmailSendingSettingsSubset { get; set; }

        /// <summary>
        /// Perform notification.
        /// </summary>
        /// <param name="entityValueProvider">Provider of application events values.</param>
        public void Notify(IEntityValueProvider entityValueProvider)
        {
            GetNotifier().Notify(entityValueProvider);
        }

        private INotifier GetNotifier()
        {
            // A notifier is built on every call from the current property values, so subset
            // changes take effect on the next Notify. Both properties must be set first, or the
            // member access here throws NullReferenceException.
            return _notifierFactory.CreateNotifier(NotificationListSubset.LicenseNotificationsSettings, EmailSendingSettingsSubset.AdministratorEmailAddress);
        }
    }
}
