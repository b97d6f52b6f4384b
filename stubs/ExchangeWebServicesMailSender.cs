// Stand-in for the maker's ExchangeWebServicesMailSender (not available here): plain.
namespace ExchangeWebServicesMailSender
{
    public enum LogEventType
    {
        MailSendIntermediateErrorLogEvent,
        MailSendErrorLogEvent,
        MailSendErrorTooManyLogEvent,
        MailSendConnectionFailed,
        AuthenticationFailed,
        ErrorOccured
    }
}

namespace ExchangeWebServicesMailSender
{
    public class ExchangeFolderHelper
    {
    }

    public class ExchangeServiceFactory
    {
    }

    public interface IExchangeFolderHelper
    {
    }

    public interface IExchangeServiceFactory
    {
    }

    public interface INotificationsSenderAddressProvider
    {
    }

    public interface IReportSender
    {
    }

    public interface IVerboseLogger
    {
    }

    public class ReplayDirectoryBasedEmailSender
    {
    }
}
