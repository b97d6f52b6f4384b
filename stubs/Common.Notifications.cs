// Stand-in for the maker's Common.Notifications (not available here): a small working replacement; a notifier made by NotifierFactory mails the administrator when its settings ask for it and writes its event-log, KSC and product-log notifications.
using Enterprise.Common.Services.ServiceProcessManagement;

namespace Common.Notifications
{
    using global::Configuration.SecurityForExchange.Notifications;
    using Enterprise.Common;
    using Enterprise.Common.Logging;
    using Enterprise.Common.Mailing;
    using Enterprise.Notifications;
    using Enterprise.Notifications.Notifiers;
    using Enterprise.Notifications.Transformation;

    public enum NotificationEvents
    {
        ExpirationNotificationEmailEventId,
        ExpirationNotificationEventLogEventId,
        OutdatedNotificationEmailEventId,
        OutdatedNotificationEventLogEventId,
        TicketUpdateFailedEmailEventId,
        TicketUpdateFailedEventLogEventId,
        TicketExpirationEmailEventId,
        TicketExpirationEventLogEventId,
        NotInstalledEmailEventId,
        NotInstalledEventLogEventId,
        BlacklistedEmailEventId,
        BlacklistedEventLogEventId,
        AvBasesOutdated,
        AvBasesUpdated,
        AsBasesOutdated,
        AsBasesUpdated
    }

    public interface INotifier
    {
        void Notify(IEntityValueProvider entityValueProvider);
    }

    public sealed class NotifierFactory
    {
        private readonly ITemplatedEmailFactory _templatedEmailFactory;
        private readonly IEmailSender _emailSender;
        private readonly EmailTemplate _emailTemplate;
        private readonly EventLogNotifier _eventLogNotifier;
        private readonly KscEventsNotifier _kscEventsNotifier;
        private readonly ProductLogNotifier _productLogNotifier;
        private readonly IComponentIdAwareComponentLogger<NotificationEvents> _logger;
        private readonly NotificationEvents _emailEventType;
        private readonly NotificationEvents _eventLogEventType;

        public NotifierFactory(ITemplatedEmailFactory templatedEmailFactory, IEmailSender emailSender, EmailTemplate emailTemplate,
            EventLogNotifier eventLogNotifier, KscEventsNotifier kscEventsNotifier, ProductLogNotifier productLogNotifier,
            IComponentIdAwareComponentLogger<NotificationEvents> logger, NotificationEvents emailEventType, NotificationEvents eventLogEventType)
        {
            _templatedEmailFactory = templatedEmailFactory;
            _emailSender = emailSender;
            _emailTemplate = emailTemplate;
            _eventLogNotifier = eventLogNotifier;
            _kscEventsNotifier = kscEventsNotifier;
            _productLogNotifier = productLogNotifier;
            _logger = logger;
            _emailEventType = emailEventType;
            _eventLogEventType = eventLogEventType;
        }

        public INotifier CreateNotifier(NotificationSettings settings, string administratorEmailAddress)
        {
            return new Notifier(this, settings, administratorEmailAddress);
        }

        private sealed class Notifier : INotifier
        {
            private readonly NotifierFactory _factory;
            private readonly NotificationSettings _settings;
            private readonly string _administratorEmailAddress;

            public Notifier(NotifierFactory factory, NotificationSettings settings, string administratorEmailAddress)
            {
                _factory = factory;
                _settings = settings;
                _administratorEmailAddress = administratorEmailAddress;
            }

            public void Notify(IEntityValueProvider entityValueProvider)
            {
                if (_settings != null && _settings.NotifyAdministrator && _administratorEmailAddress.IsNotBlank())
                {
                    _factory._emailSender.Send(_factory._templatedEmailFactory.CreateEmail(_factory._emailTemplate, entityValueProvider, _administratorEmailAddress));
                    _factory._logger.Write(_factory._emailEventType);
                }
                _factory._eventLogNotifier.Notify(entityValueProvider);
                _factory._logger.Write(_factory._eventLogEventType);
                _factory._kscEventsNotifier.Notify(entityValueProvider);
                _factory._productLogNotifier.Notify(entityValueProvider);
            }
        }
    }
}

namespace Common.Notifications
{
    public static class EmptyArray<T>
    {
        public static IProcessServiceInstanceController[] Instance { get; set; }
    }

    public static class TriggerSourceInformationNotifierDescription
    {
        public static object InformationSourceUpdateCronKey { get; set; }
    }
}
