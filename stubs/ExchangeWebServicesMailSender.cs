// Stand-in for the maker's ExchangeWebServicesMailSender (not available here): plain.
using System;
using System.Collections.Generic;
using System.Globalization;
using BackupServices;
using BackupServices.ClientFacade.QuarantineBackupMetadata;
using Common.ActiveDirectoryConfigurationStorage;
using Common.Emailing;
using Common.ShutdownStatus;
using Common.UserScanExclusion;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using QuarantineBackup.Adapters.Events;
using Watchdog.Implementation.Logging;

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
    public class ExchangeFolderHelper : global::ExchangeWebServicesMailSender.IExchangeFolderHelper
    {
        public ExchangeFolderHelper(IExchangeServiceFactory exchangeServiceFactory, ICurrentTimeProvider currentTimeProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, TimeSpan timeSpan)
        {
        }

        public object EmailSendingSettingsSubset { get; set; }
    }

    public class ExchangeServiceFactory : global::ExchangeWebServicesMailSender.IExchangeServiceFactory
    {
        public ExchangeServiceFactory(CultureInfo cultureInfo, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IResourceProvider resourceProvider)
        {
        }

        public object EmailSendingSettingsSubset { get; set; }
        public object AuthenticationLoginSubset { get; set; }
        public object AuthenticationPasswordSubset { get; set; }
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
        public ReplayDirectoryBasedEmailSender(ReplayDirectoryProvider replayDirectoryProvider, MimeCopier mimeCopier)
        {
        }
    }
}

namespace ExchangeWebServicesMailSender
{
    public class AnyOfGroupMembershipChecker
    {
        private readonly List<UserRoleMembershipChecker> _membershipCheckers;

        public AnyOfGroupMembershipChecker(List<UserRoleMembershipChecker> membershipCheckers)
        {
            _membershipCheckers = membershipCheckers;
        }

        public override string ToString()
        {
            // string.Join calls ToString on each checker, so the result is their user roles
            // separated by single spaces. An empty list gives an empty string, and a null list
            // throws ArgumentNullException.
            return string.Join(" ", _membershipCheckers);
        }
    }

    public class AsyncEmailSender : global::Common.Emailing.IAsyncEmailSender
    {
        public AsyncEmailSender(IRenviliaEmailSender renviliaEmailSender, IJobExecuter jobExecuter)
        {
        }
    }

    public class BackupObjectMailer
    {
        public BackupObjectMailer(IRenviliaEmailSender renviliaEmailSender, ReplayDirectoryBasedBackupObjectMailer replayDirectoryBasedBackupObjectMailer, ClimeNotVirusMessageFactory climeNotVirusMessageFactory, ClimeNotSpamMessageFactory climeNotSpamMessageFactory, MessageWithSignatureHeadersFactory messageWithSignatureHeadersFactory, IResourceProvider resourceProvider, global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
        }
    }

    public class BackupObjectSender : global::BackupServices.ClientFacade.IBackupObjectSender
    {
        public BackupObjectSender(BackupServiceFactory backupServiceFactory, BackupObjectMailer backupObjectMailer, QuarantineBackupAdaptersEventManager quarantineBackupAdaptersEventManager, IResourceProvider resourceProvider, global::Enterprise.Common.Logging.IComponentLogger componentLogger)
        {
        }
    }

    public class ClimeNotSpamMessageFactory
    {
        public ClimeNotSpamMessageFactory(SendClaimNotSpamForAnalysisSettings sendClaimNotSpamForAnalysisSettings, TypedMetadataParser typedMetadataParser)
        {
        }
    }

    public class ClimeNotVirusMessageFactory
    {
        public ClimeNotVirusMessageFactory(SendForAnalysisSettings sendForAnalysisSettings)
        {
        }
    }

    public class ConfigurableEmailSender
    {
        public ConfigurableEmailSender(IExchangeServiceFactory exchangeServiceFactory, EwsMessageBuilderFactory ewsMessageBuilderFactory, IConfigurationManager configurationManager, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IExchangeFolderHelper exchangeFolderHelper, object value, TimeSpan zero1, TimeSpan zero2, object @default, ICurrentTimeProvider currentTimeProvider, IResourceProvider resourceProvider, bool sendToInboxAndInboxRuleAssursion, bool markAsRead, object folderMailPathProviderParameters)
        {
        }
    }

    public class EwsNotificationsSenderAddressProvider : global::ExchangeWebServicesMailSender.INotificationsSenderAddressProvider
    {
        public EwsNotificationsSenderAddressProvider(IExchangeServiceFactory exchangeServiceFactory)
        {
        }
    }

    public class ExchangeWebServiceTester
    {
        public ExchangeWebServiceTester(IConfigurationManager configurationManager, IExchangeServiceFactory exchangeServiceFactory, EwsMessageBuilderFactory ewsMessageBuilderFactory, IResourceProvider resourceProvider)
        {
        }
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
        public MessageWithSignatureHeadersFactory(SignatureHeadersGenerator signatureHeadersGenerator, INotificationsSenderAddressProvider notificationsSenderAddressProvider, RecipientNameResolverFactory recipientNameResolverFactory, IResourceProvider resourceProvider)
        {
        }
    }

    public class MimeCopier
    {
    }

    public class RecipientNameResolverFactory
    {
        public RecipientNameResolverFactory(IExchangeServiceFactory exchangeServiceFactory, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }

    public class ReplayDirectoryBasedBackupObjectMailer
    {
        public ReplayDirectoryBasedBackupObjectMailer(ReplayDirectoryBasedEmailSender replayDirectoryBasedEmailSender, SignatureHeadersGenerator signatureHeadersGenerator)
        {
        }
    }

    public class ReplayDirectoryProvider
    {
        public ReplayDirectoryProvider(TimeSpan timeSpan, ICurrentTimeProvider currentTimeProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }

    public class ReportSender : global::ExchangeWebServicesMailSender.IReportSender
    {
        public ReportSender(object value1, IConfigurationManager configurationManager, IResourceProvider resourceProvider, object value2, object sender, bool reportNameAsSubject)
        {
        }

        public object AdministratorEmail { get; set; }
    }

    public class SendClaimNotSpamForAnalysisSettings
    {
        public string EmailAddress { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string StoreObjectInAttachmentName { get; set; }
        public string HeadersAttachmentName { get; set; }
    }

    public class SendForAnalysisSettings
    {
        public string EmailAddress { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string StoreObjectInAttachmentName { get; set; }
    }

    public class ServiceExiter : global::Enterprise.Common.Utilities.IStoppable
    {
    }

    public class UserRoleMembershipChecker
    {
        private readonly UserRole _userRole;

        /// <summary>
        /// Only the role is kept and the membership checker argument is dropped in this stub, so
        /// the role is all that ToString can report.
        /// </summary>
        public UserRoleMembershipChecker(IDomainUserMemberOfUserRoleChecker domainUserMemberOfUserRoleChecker, UserRole userRole)
        {
            _userRole = userRole;
        }

        public override string ToString()
        {
            return _userRole.ToString();
        }
    }
}

namespace ExchangeWebServicesMailSender
{
    public static class UserRoleResolver
    {
        public static object Default { get; set; }
    }
}

namespace ExchangeWebServicesMailSender
{
    public sealed class ProductRegistrationService : IProductRegistrationService
    {
    }

    public sealed class WatchdogProcessService : IWatchdogService
    {
    }

    public sealed class ExtensionOrReinstallProductFactService : IExtensionOrReinstallProductFactService
    {
    }

    public sealed class ProfileSettingsForAntivirusServiceTransport : IProfileSettingsForAntivirusService
    {
    }

    public sealed class SettingsForKscTransferService<T1, T2> : ISettingsForKscTransferService<T1, T2>
    {
    }

    public sealed class CrashDumpArchiveRemoteAccessService : ICrashDumpArchiveRemoteAccessService
    {
    }

    /// <summary>The diagnostics services of the watchdog process.</summary>
    public sealed class RemoteAccessServices
    {
        public ICrashDumpArchiveRemoteAccessService CrashDumpArchiveRemoteAccessService { get; } = new CrashDumpArchiveRemoteAccessService();

        public Enterprise.Common.Services.ServiceProcessManagement.IMainProcessDiagnosticsService MainProcessDiagnosticsService { get; } = new Enterprise.Common.Services.ServiceProcessManagement.MainProcessDiagnosticsService();
    }

    public sealed class CrashReportingDiagnosticsContainer
    {
        public RemoteAccessServices GetRemoteAccessServices(Enterprise.Common.Threading.IDelayedJobExecuter delayedJobExecuter, Enterprise.Common.ICurrentTimeProvider currentTimeProvider)
        {
            // Both arguments are ignored. Each call builds a new RemoteAccessServices with its own
            // fresh service instances.
            return new RemoteAccessServices();
        }
    }
}

namespace ExchangeWebServicesMailSender
{
    public enum BasicServiceCentralEventCategory
    {
        CronSettingsGotInvalid,
        CronSettingsRestored
    }

    public enum BasicServiceCentralEventCriticality
    {
        Error,
        Information
    }

    public sealed class BasicServiceCentralEvent
    {
        public BasicServiceCentralEventCategory Category { get; set; }

        public BasicServiceCentralEventCriticality Criticality { get; set; }

        public System.Enum EventId { get; set; }

        public System.DateTime EventTime { get; set; }
        public object TaskId { get; set; }
        public object UpdateJobName { get; set; }
    }

    /// <summary>Writes a central event of the service to the event log.</summary>
    public sealed class CentralEventLogController
    {
        public void Log(BasicServiceCentralEvent centralEvent)
        {
            // Only Error criticality maps to Error severity, and every other value logs as
            // Information. The text is the category and EventId joined by a space, so a null
            // EventId leaves a trailing space. EventTime, TaskId and UpdateJobName are not
            // written, and the event number is always 0.
            Enterprise.Common.Logging.ConsoleLog.WriteLine("CentralEventLog", centralEvent.Criticality == BasicServiceCentralEventCriticality.Error ? Enterprise.Common.Logging.EventSeverity.Error : Enterprise.Common.Logging.EventSeverity.Information, 0, centralEvent.Category + " " + centralEvent.EventId);
        }
    }

    public sealed class CentralEventLoggerContainer
    {
        /// <summary>
        /// Each call of the delegate returns a new controller, since nothing is cached.
        /// </summary>
        public System.Func<CentralEventLogController> CentralEventLoggerCentralEventLogController { get; } = () => new CentralEventLogController();
    }
}
