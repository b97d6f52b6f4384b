/*
 * Builds one NotifierFactory per licensing condition: expiration, outdated license, ticket update
 * failure, ticket expiration, license not installed, and blacklisted license. Each public method
 * fetches localized subject, body and log texts with placeholder tokens, and appends the subsystem
 * description to the body and log text. It then passes these, a fixed event ID and a severity to
 * CreateSpecificNotifierFactory. That method pairs an email template with event-log, KSC-event and
 * product-log notifiers that share one log template. The injected services are shared by all
 * factories, but each call creates new notifier objects.
 */
using Configuration.SecurityForExchange.Notifications;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Mailing;
using Enterprise.Notifications;
using Enterprise.Notifications.Notifiers;
using Enterprise.Notifications.Transformation;
using Renvilia.Ksc.Integration.Events;
using Renvilia.Ksc.Integration.Interfaces;
using Common.Notifications;

namespace Renvilia.Containers.Licensing
{
    /// <summary>
    /// Licensing notifier factory builder.
    /// </summary>
    public sealed class LicensingNotifierFactoryBuilder
    {
        private readonly IEmailSender _emailSender;
        private readonly IEventLogLogger _eventLog;
        private readonly IComponentIdAwareComponentLogger<NotificationEvents> _notificationsLogger;
        private readonly NotificationTemplateBuilder _notificationTemplateBuilder;
        private readonly IResourceProvider _resourceProvider;
        /// <summary>
        /// Unlike the tokens, the server name is inserted directly into every text, so each
        /// template is fixed to this value when it is built.
        /// </summary>
        private readonly string _serverName;
        private readonly ISupportInformationLogger _supportInformationLogger;
        private readonly IRenviliaProductSpecificKscEventsNotifier _kscEventsNotifier;
        private readonly ITemplatedEmailFactory _templatedEmailFactory;
        private readonly ITemplateTransformer _templateTransformer;
        /// <summary>
        /// These tokens are passed to the resource strings as arguments, so the resulting templates
        /// contain them literally. They are left for the notifiers, which receive
        /// _templateTransformer, to replace.
        /// </summary>
        private const string ExpirationDaysTemplate = "%EXPIRATION_DAYS%";
        private const string ExpirationDateTemplate = "%EXPIRATION_DATE%";
        private const string LicenseNumberTemplate = "%LICENSE_NUMBER%";
        private const string TicketUpdateErrorTemplate = "%TICKET_UPDATE_ERROR%";

        /// <summary>
        /// Initializes a new instance of the <see cref="LicensingNotifierFactoryBuilder"/> class.
        /// </summary>
        /// <param name="resourceProvider">Resource provider.</param>
        /// <param name="serverName">Server name.</param>
        /// <param name="notificationTemplateBuilder">Notification template builder.</param>
        /// <param name="templateTransformer">Template transformer.</param>
        /// <param name="eventLog">Event log.</param>
        /// <param name="templatedEmailFactory">Templated email factory.</param>
        /// <param name="emailSender">Email sender.</param>
        /// <param name="notificationsLogger">Notifications components logger.</param>
        /// <param name="supportInformationLogger">Product log.</param>
        /// <param name="kscEventsNotifier">KSC events notifier.</param>
        public LicensingNotifierFactoryBuilder(IResourceProvider resourceProvider,
                            string serverName,
                            NotificationTemplateBuilder notificationTemplateBuilder,
                            ITemplateTransformer templateTransformer,
                            IEventLogLogger eventLog,
                            ITemplatedEmailFactory templatedEmailFactory,
                            IEmailSender emailSender,
                            IComponentIdAwareComponentLogger<NotificationEvents> notificationsLogger,
                            ISupportInformationLogger supportInformationLogger,
                            IRenviliaProductSpecificKscEventsNotifier kscEventsNotifier)
        {
            _resourceProvider = resourceProvider;
            _serverName = serverName;
            _notificationTemplateBuilder = notificationTemplateBuilder;
            _templateTransformer = templateTransformer;
            _eventLog = eventLog;
            _templatedEmailFactory = templatedEmailFactory;
            _emailSender = emailSender;
            _notificationsLogger = notificationsLogger;
            _supportInformationLogger = supportInformationLogger;
            _kscEventsNotifier = kscEventsNotifier;
        }

        /// <summary>
        /// CreateLicenseExpirationNotifierFactory
        /// </summary>
        /// <returns>Notifier factory</returns>
        public NotifierFactory CreateLicenseExpirationNotifierFactory()
        {
            // The subject is not passed through BuildNotificationTemplate, so only the body and
            // the log text get the subsystem description. Subject and body use the days token,
            // while the log text also carries the date and license number tokens. The result is
            // event ID 1004 with Warning severity.
            return CreateSpecificNotifierFactory(
                _resourceProvider.GetString_Licensing_ExpirationNotificationSubject(ExpirationDaysTemplate, _serverName),
                BuildNotificationTemplate(_resourceProvider.GetString_Licensing_ExpirationNotificationBody(ExpirationDaysTemplate, _serverName)),
                BuildNotificationTemplate(_resourceProvider.GetString_Licensing_ExpirationEventLogMessage(ExpirationDateTemplate, ExpirationDaysTemplate, LicenseNumberTemplate, _serverName)),
                1004, EventSeverity.Warning,
                NotificationEvents.ExpirationNotificationEmailEventId, NotificationEvents.ExpirationNotificationEventLogEventId);
        }

        /// <summary>
        /// CreateLicenseOutdatedNotifierFactory
        /// </summary>
        /// <returns>Notifier factory</returns>
        public NotifierFactory CreateLicenseOutdatedNotifierFactory()
        {
            // This mirrors the expiration factory but keys every text to the date token instead of
            // the days token. It uses Error severity and event ID 1005.
            return CreateSpecificNotifierFactory(
                _resourceProvider.GetString_Licensing_OutdatedNotificationSubject(ExpirationDateTemplate, _serverName),
                BuildNotificationTemplate(_resourceProvider.GetString_Licensing_OutdatedNotificationBody(ExpirationDateTemplate, _serverName)),
                BuildNotificationTemplate(_resourceProvider.GetString_Licensing_OutdatedEventLogMessage(ExpirationDateTemplate, LicenseNumberTemplate, _serverName)),
                1005, EventSeverity.Error,
                NotificationEvents.OutdatedNotificationEmailEventId, NotificationEvents.OutdatedNotificationEventLogEventId);
        }

        /// <summary>
        /// CreateLicensingTicketUpdateFailedFactory
        /// </summary>
        /// <returns>Notifier factory</returns>
        public NotifierFactory CreateLicensingTicketUpdateFailedFactory()
        {
            // The subject carries only the server name, while the body and log text use the days
            // token. It uses Warning severity and event ID 1015.
            return CreateSpecificNotifierFactory(
                _resourceProvider.GetString_Licensing_TicketUpdateFailedNotificationSubject(_serverName),
                BuildNotificationTemplate(_resourceProvider.GetString_Licensing_TicketUpdateFailedNotificationBody(ExpirationDaysTemplate, _serverName)),
                BuildNotificationTemplate(_resourceProvider.GetString_Licensing_TicketUpdateFailedEventLogMessage(ExpirationDaysTemplate, LicenseNumberTemplate, _serverName)),
                1015, EventSeverity.Warning,
                NotificationEvents.TicketUpdateFailedEmailEventId, NotificationEvents.TicketUpdateFailedEventLogEventId);
        }

        /// <summary>
        /// CreateLicensingTicketExpirationFactory
        /// </summary>
        /// <returns>Notifier factory</returns>
        public NotifierFactory CreateLicensingTicketExpirationFactory()
        {
            // This is the only factory that uses TicketUpdateErrorTemplate. The body method takes
            // the server name first, and the log method takes the license number first. Keep each
            // argument order when editing.
            return CreateSpecificNotifierFactory(
                _resourceProvider.GetString_Licensing_TicketExpirationSubject(_serverName),
                BuildNotificationTemplate(_resourceProvider.GetString_Licensing_TicketExpirationNotificationBody(_serverName, TicketUpdateErrorTemplate)),
                BuildNotificationTemplate(_resourceProvider.GetString_Licensing_TicketExpirationEventLogMessage(LicenseNumberTemplate, _serverName, TicketUpdateErrorTemplate)),
                1016, EventSeverity.Error,
                NotificationEvents.TicketExpirationEmailEventId, NotificationEvents.TicketExpirationEventLogEventId);
        }

        /// <summary>
        /// CreateLicenseNotInstalledNotifierFactory
        /// </summary>
        /// <returns>Notifier factory</returns>
        public NotifierFactory CreateLicenseNotInstalledNotifierFactory()
        {
            // These texts contain no placeholder tokens, only the server name and the appended
            // subsystem description.
            return CreateSpecificNotifierFactory(
                _resourceProvider.GetString_Licensing_NotInstalledNotificationSubject(_serverName),
                BuildNotificationTemplate(_resourceProvider.GetString_Licensing_NotInstalledNotificationBody(_serverName)),
                BuildNotificationTemplate(_resourceProvider.GetString_Licensing_NotInstalledEventLogMessage(_serverName)),
                1007, EventSeverity.Error,
                NotificationEvents.NotInstalledEmailEventId, NotificationEvents.NotInstalledEventLogEventId);
        }

        /// <summary>
        /// CreateLicenseBlacklistedNotifierFactory
        /// </summary>
        /// <returns>Notifier factory</returns>
        public NotifierFactory CreateLicenseBlacklistedNotifierFactory()
        {
            // This is the only factory that puts a placeholder token, the license number, into the
            // email subject.
            return CreateSpecificNotifierFactory(
                _resourceProvider.GetString_Licensing_BlacklistedNotificationSubject(LicenseNumberTemplate, _serverName),
                BuildNotificationTemplate(_resourceProvider.GetString_Licensing_BlacklistedNotificationBody(LicenseNumberTemplate, _serverName)),
                BuildNotificationTemplate(_resourceProvider.GetString_Licensing_BlacklistedEventLogMessage(LicenseNumberTemplate, _serverName)),
                1006, EventSeverity.Error,
                NotificationEvents.BlacklistedEmailEventId, NotificationEvents.BlacklistedEventLogEventId);
        }

        /// <summary>
        /// The single eventAndProductLogTemplate feeds the event log, KSC and product log
        /// notifiers, so all three report the same text. eventId reaches the event log and KSC
        /// notifiers but not the product log notifier. Every EventLogNotifier is given the fixed
        /// string "Licensing".
        /// </summary>
        private NotifierFactory CreateSpecificNotifierFactory(
            string emailSubjectTemplate,
            string emailBodyTemplate,
            string eventAndProductLogTemplate,
            int eventId,
            EventSeverity eventSeverity,
            NotificationEvents emailEventType,
            NotificationEvents eventLogEventType)
        {
            return new NotifierFactory(_templatedEmailFactory,
                _emailSender,
                new EmailTemplate(emailSubjectTemplate, emailBodyTemplate),
                new EventLogNotifier(_templateTransformer, eventSeverity, eventAndProductLogTemplate, _eventLog, eventId, "Licensing"),
                new KscEventsNotifier(_kscEventsNotifier, _templateTransformer, eventAndProductLogTemplate, eventId),
                new ProductLogNotifier(_supportInformationLogger, _templateTransformer, eventAndProductLogTemplate), _notificationsLogger, emailEventType,
                eventLogEventType);
        }

        /// <summary>
        /// For example, text "T" becomes "T", then Environment.NewLine, then the localized
        /// description of the builder's licensing subsystem type.
        /// </summary>
        private string BuildNotificationTemplate(string text)
        {
            return _notificationTemplateBuilder.BuildNotificationTemplate(text);
        }
    }
}
