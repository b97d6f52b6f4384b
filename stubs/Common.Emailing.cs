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

    public class SigningEmailSenderWrapper
    {
        public SigningEmailSenderWrapper(RenviliaEmailSender renviliaEmailSender, SignatureHeadersGenerator signatureHeadersGenerator, INotificationsSenderAddressProvider notificationsSenderAddressProvider)
        {
        }
    }
}
