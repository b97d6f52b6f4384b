// Stand-in for the maker's Common.Emailing (not available here): plain.
using System.Net.Mail;
using Common.ShutdownStatus;
using ExchangeWebServicesMailSender;
using Watchdog.Implementation.Logging;

namespace Common.Emailing
{
    public interface IAsyncEmailSender
    {
    }

    public interface IRenviliaEmailSender : global::Enterprise.Common.Mailing.IEmailSender, global::Statistics.IExchangeServerRawStatistics
    {
    }
}

namespace Common.Emailing
{
    public class EmailTextParser
    {
    }
}

namespace Common.Emailing
{
    public class RenviliaEmailSender : IRenviliaEmailSender
    {
        public RenviliaEmailSender(EwsMessageBuilderFactory ewsMessageBuilderFactory)
        {
        }

        public void Send(MailMessage message)
        {
        }
    }

    public class SigningEmailSenderWrapper : IRenviliaEmailSender
    {
        private readonly IRenviliaEmailSender _sender;

        public SigningEmailSenderWrapper(RenviliaEmailSender renviliaEmailSender, SignatureHeadersGenerator signatureHeadersGenerator, INotificationsSenderAddressProvider notificationsSenderAddressProvider)
        {
            _sender = renviliaEmailSender;
        }

        public void Send(MailMessage message)
        {
            _sender.Send(message);
        }
    }

    public class ExchangeMailSenderFacadeWrapper : IRenviliaEmailSender
    {
        private readonly System.Func<IRenviliaEmailSender> _senderFactory;

        public ExchangeMailSenderFacadeWrapper(global::Enterprise.Common.Logging.IComponentIdAwareComponentLogger<LogEventType> logger, global::Enterprise.Common.Localizing.IResourceProvider resourceProvider, EwsMessageBuilderFactory messageBuilderFactory, System.Func<IRenviliaEmailSender> senderFactory)
        {
            _senderFactory = senderFactory;
        }

        public void Send(MailMessage message)
        {
            _senderFactory().Send(message);
        }
    }
}
