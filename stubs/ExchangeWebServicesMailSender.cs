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
