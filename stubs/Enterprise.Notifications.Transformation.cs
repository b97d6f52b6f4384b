// Stand-in for the maker's Enterprise.Notifications.Transformation (not available here): a small working replacement; the template transformer replaces %NAME% markers with the values it is given; the templated e-mail factory fills an e-mail template so.
using BusinessRules.Antivirus;
using BusinessRules.Antivirus.Notification;
using BusinessRules.Antivirus.OnProcessedActions;
using BusinessRules.Scanning.AcceptedDomains;
using Common.Emailing;
using Configuration.SecurityForExchange.Antivirus;
using Configuration.SecurityForExchange.Notifications;
using Enterprise.Logging;
using Enterprise.Logging.AdvancedProtection;
using Enterprise.Logging.TraceListeners;

namespace Enterprise.Notifications.Transformation
{
    using System.Collections.Generic;
    using System.Net.Mail;
    using Enterprise.Common.Mailing;

    public sealed class Marker
    {
        public static readonly Marker PercentMarker = new Marker("%", "%");

        private Marker(string prefix, string suffix)
        {
            Prefix = prefix;
            Suffix = suffix;
        }

        public string Prefix { get; }

        public string Suffix { get; }
    }

    public interface ITemplateTransformer
    {
        string Transform(string template, IDictionary<string, string> values);
    }

    public sealed class TemplateTransformer : ITemplateTransformer
    {
        private readonly Marker _marker;

        public TemplateTransformer(Marker marker)
        {
            _marker = marker;
        }

        public string Transform(string template, IDictionary<string, string> values)
        {
            foreach (var pair in values)
            {
                template = template.Replace(_marker.Prefix + pair.Key + _marker.Suffix, pair.Value);
            }
            return template;
        }
    }

    public interface ITemplatedEmailFactory
    {
        MailMessage CreateEmail(EmailTemplate template, IEntityValueProvider entityValueProvider, string recipient);
    }

    public sealed class TemplatedEmailFactory : ITemplatedEmailFactory
    {
        private readonly ITemplateTransformer _templateTransformer;

        public TemplatedEmailFactory(ITemplateTransformer templateTransformer)
        {
            _templateTransformer = templateTransformer;
        }

        public MailMessage CreateEmail(EmailTemplate template, IEntityValueProvider entityValueProvider, string recipient)
        {
            var values = entityValueProvider.GetValues();
            var message = new MailMessage { Subject = _templateTransformer.Transform(template.Subject, values), Body = _templateTransformer.Transform(template.Body, values) };
            message.To.Add(recipient);
            return message;
        }
    }
}

namespace Enterprise.Notifications.Transformation
{
    public class AntivirusTransportMessageProcessedNotifier : global::BusinessRules.Antivirus.OnProcessedActions.AntivirusMessageProcessedNotifier<BusinessRules.Antivirus.IAntivirusTransportMessage, BusinessRules.Antivirus.OnProcessedActions.IAntivirusTransportMessageScanContext>
    {
        public AntivirusTransportMessageProcessedNotifier(IAsyncEmailSender asyncEmailSender, ILogWriter logWriter, global::Enterprise.Ksc.Integration.Interfaces.IProductSpecificKscEventsNotifier<global::Enterprise.Common.Logging.RenviliaKscEventSettingsFactory> renviliaProductSpecificKscEventsNotifier, NotificationBuilderForAntivirusWithAttachmentRemoving<IAntivirusTransportMessage, IAntivirusTransportMessageScanContext, ITransportAntivirusActionSettings2> notificationBuilderForAntivirusWithAttachmentRemoving, AntivirusTransportMessageRecipientNotificationAddressListProvider antivirusTransportMessageRecipientNotificationAddressListProvider, ConfigurableRollingFileTraceListener configurableRollingFileTraceListener, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IDetectLoggingFacility<IAntivirusTransportMessage, IAntivirusTransportMessageScanContext> detectLoggingFacility, IAcceptedDomainsProvider acceptedDomainsProvider)
        {
        }

        public object EmailSendingSettings { get; set; }
        public object NotificationList { get; set; }
    }

    public class VsapiMessageRecipientNotificationAddressListProvider
    {
    }
}
