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

namespace ExchangeWebServicesMailSender
{
}

namespace ExchangeWebServicesMailSender
{
    public class AnyOfGroupMembershipChecker
    {
    }

    public class AsyncEmailSender
    {
    }

    public class BackupObjectMailer
    {
    }

    public class BackupObjectSender
    {
    }

    public class ClimeNotSpamMessageFactory
    {
    }

    public class ClimeNotVirusMessageFactory
    {
    }

    public class ConfigurableEmailSender
    {
    }

    public class EwsNotificationsSenderAddressProvider
    {
    }

    public class ExchangeClusterStatusProvider
    {
    }

    public class ExchangeMailSenderFacadeWrapper
    {
    }

    public class ExchangeWebServiceTester
    {
    }

    public interface ICrashDumpArchiveRemoteAccessService
    {
    }

    public interface IExtensionOrReinstallProductFactService
    {
    }

    public interface IProductRegistrationService
    {
    }

    public interface IProfileSettingsForAntivirusService
    {
    }

    public interface ISettingsForKscTransferService<T1, T2>
    {
    }

    public interface IWatchdogService
    {
    }

    public class MessageWithSignatureHeadersFactory
    {
    }

    public class MimeCopier
    {
    }

    public class RecipientNameResolverFactory
    {
    }

    public class ReplayDirectoryBasedBackupObjectMailer
    {
    }

    public class ReplayDirectoryProvider
    {
    }

    public class ReportSender
    {
    }

    public class SendClaimNotSpamForAnalysisSettings
    {
    }

    public class SendForAnalysisSettings
    {
    }

    public class ServiceExiter
    {
    }

    public class UserRoleMembershipChecker
    {
    }
}
