/*
 * These tests exercise licensing pieces against one ConfigurationManager and its
 * SubsetUpdatingNotifier, built fresh for each test over a fresh data folder. They cover: the
 * auditing provider writing the caller's login before key changes; the binder logging only a
 * non-blank login; the status subset updater saving only on a changed level; the status-change
 * event log writer; the event id and severity of each notification; and a notifier reading its
 * settings at call time. The nested doubles record what they receive (calls with the current
 * login, sent mails), and LicensingStatusSource lets a test set the status and raise the change
 * event by hand.
 */
using Enterprise.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using Common.Notifications;
using Configuration.SecurityForExchange.ExchangeServer;
using Configuration.SecurityForExchange.Licensing;
using Configuration.SecurityForExchange.Notifications;
using Enterprise.Common;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Mailing;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Licensing;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Licensing;
using Enterprise.Licensing.LicensingStatus;
using Enterprise.Notifications;
using Enterprise.Notifications.Transformation;
using Renvilia.Containers.Licensing;
using Xunit;

namespace Renvilia.Containers.Tests
{
    public class LicensingTests
    {
        /// <summary>
        /// Sharing this notifier with _configuration lets a test count subset saves through its
        /// SubsetUpdated event.
        /// </summary>
        private readonly SubsetUpdatingNotifier _notifier = new SubsetUpdatingNotifier();
        private readonly ConfigurationManager _configuration;

        /// <summary>
        /// xUnit creates a new instance of this class for each test, so every test gets its own
        /// notifier and configuration manager, made after the data folder is reset.
        /// </summary>
        public LicensingTests()
        {
            TestDoubles.UseFreshDataFolder();
            _configuration = new ConfigurationManager(_notifier);
        }

        [Fact]
        public void AuditingProviderRecordsTheCallersLoginBeforeEachKeyChangeAndPassesOtherCallsThrough()
        {
            var inner = new RecordingLicensingProvider(_configuration);
            var provider = new AuditDataSavingLicensingProvider(inner, _configuration);

            // These four calls must reach the inner provider with nothing after the colon. The
            // subset's login is unset at this point, and concatenating null gives an empty string,
            // so the wrapper must not write a login for them.
            provider.GetLicensingStatusInfo();
            provider.RefreshTicket();
            provider.RefreshDataStorage();
            provider.CheckLicenseApplicability(new LicenseObjectToCheck());
            Assert.Equal(new[] { "GetLicensingStatusInfo:", "RefreshTicket:", "RefreshDataStorage:", "CheckLicenseApplicability:" }, inner.Calls);

            // Resetting the login to null after each key change means every recorded login must
            // have been written by the wrapper just before that call, not left over from the
            // previous one. Each of the five entries must end with the login from
            // UserLoginExtractor.GetWcfUserLogin.
            inner.Calls.Clear();
            provider.ChangeActiveKey(new byte[0]);
            _configuration.Modify<ILicensingDataSubset>(subset => subset.AuditDataUserLogin = null);
            provider.ChangeAdditionalKey(new byte[0]);
            _configuration.Modify<ILicensingDataSubset>(subset => subset.AuditDataUserLogin = null);
            provider.ApplyActivationCode("AAAAA-BBBBB-CCCCC-DDDDD");
            _configuration.Modify<ILicensingDataSubset>(subset => subset.AuditDataUserLogin = null);
            provider.RemoveActiveKey();
            _configuration.Modify<ILicensingDataSubset>(subset => subset.AuditDataUserLogin = null);
            provider.RemoveAdditionalKey();
            var login = UserLoginExtractor.GetWcfUserLogin();
            Assert.Equal(new[] { "ChangeActiveKey", "ChangeAdditionalKey", "ApplyActivationCode", "RemoveActiveKey", "RemoveAdditionalKey" }.Select(call => call + ":" + login), inner.Calls);
        }

        [Fact]
        public void BinderLogsAChangeByAUserOnlyWhenALoginIsRecorded()
        {
            var eventLog = new RecordingEventLog();
            var binder = new UserChangedLicensingEventLoggerBinder(new UserChangedLicensingEventLogger("Licensing", new ResourceProvider(), eventLog, null), _configuration);

            // The first call runs with the subset as freshly loaded. The second runs with a login
            // of a single space. Neither may log, so whitespace counts as no login.
            binder.LogUserChangedLicensing();
            _configuration.Modify<ILicensingDataSubset>(subset => subset.AuditDataUserLogin = " ");
            binder.LogUserChangedLicensing();
            Assert.Empty(eventLog.Entries);

            _configuration.Modify<ILicensingDataSubset>(subset => subset.AuditDataUserLogin = "CORP\\admin");
            binder.LogUserChangedLicensing();
            // Assert.Single requires exactly one entry after the three calls, and it must end with
            // the recorded login.
            Assert.EndsWith("CORP\\admin", Assert.Single(eventLog.Entries));
        }

        [Fact]
        public void StatusSubsetUpdaterWritesTheFunctionalityLevelOnlyWhenItDiffers()
        {
            var saves = 0;
            _notifier.SubsetUpdated += (type, subset) => saves++;
            var status = new LicensingStatusSource();
            // The updater is not kept in a variable. The source object serves as both its event
            // provider and its status provider, and the test sees only the saves that follow each
            // Change.
            new LicensingStatusSubsetUpdater(status, status, _configuration);

            // Changing to NoFunctionality must cause no save, which the test expects because the
            // level matches what the freshly loaded subset holds.
            status.Change(FunctionalityLevel.NoFunctionality);
            Assert.Equal(0, saves);

            // The first FullFunctionality differs from the stored level and saves once; the second
            // matches and does not, so the count is 1.
            status.Change(FunctionalityLevel.FullFunctionality);
            status.Change(FunctionalityLevel.FullFunctionality);
            Assert.Equal(1, saves);
            Assert.Equal(FunctionalityLevel.FullFunctionality, _configuration.Load<ILicensingStatusSubset>().FunctionalityLevel);
        }

        [Fact]
        public void StatusChangeWriterWatchesOnceTheServerHasAnIdentifierWritesOnlyChangesAndDatesTheKeyByItsTicket()
        {
            var eventLog = new RecordingEventLog();
            var userChanges = 0;
            var status = new LicensingStatusSource();
            // The status-wide expiration date, 2026-06-30, differs from the active key's own date,
            // 2027-01-31. This lets the last assertion tell which date the writer picked.
            status.Info.LicenseExpirationDate = new DateTime(2026, 6, 30);
            status.Info.ActiveKey = new LicenseKeyInfo2 { SerialNumber = "KEY-1", IsInstalled = true, LicenseExpirationDate = new DateTime(2027, 1, 31), LicensesCount = 10 };
            // The source is passed twice, as event provider and status provider. The callback
            // counts the writer's user-change notifications.
            var writer = new RenviliaLicensingStatusChangeEventLogWriter(new LicensingStatusChangeEventLogWriterParameters(
                status, status, eventLog, new ResourceProvider(), CultureInfo.InvariantCulture, null, "Base licensing", "Licensing", () => userChanges++));
            var installation = _configuration.Load<IServerProductInstallation3>();

            // The installation has no ServerIdentifier yet, so this status change must write
            // nothing.
            writer.ServerProductInstallation = installation;
            status.Change(FunctionalityLevel.FullFunctionality);
            Assert.Empty(eventLog.Entries);

            // After the identifier is set, the installation is assigned twice and the level
            // changed twice, yet exactly one entry is expected. That entry runs from "none" to
            // FullFunctionality, so a repeated assignment does not add a second watch, and an
            // unchanged status writes nothing. The user-change callback also fires once.
            installation.ServerIdentifier = "server-1";
            writer.ServerProductInstallation = installation;
            writer.ServerProductInstallation = installation;
            status.Change(FunctionalityLevel.FullFunctionality);
            status.Change(FunctionalityLevel.FullFunctionality);
            Assert.EndsWith(": none -> FullFunctionality Licensing_KeyInfo(2027-01-31, 10, KEY-1)", Assert.Single(eventLog.Entries));
            Assert.Equal(1, userChanges);

            // The level stays FullFunctionality, but the active key changes, and a second entry is
            // still expected. The new key is an activation ticket with no date of its own, so the
            // entry shows the status-wide 2026-06-30 instead.
            status.Info.ActiveKey = new LicenseKeyInfo2 { SerialNumber = "KEY-2", IsInstalled = true, IsActivationTicket = true, LicensesCount = 10 };
            status.Change(FunctionalityLevel.FullFunctionality);
            Assert.EndsWith("Licensing_KeyInfo(2026-06-30, 10, KEY-2)", eventLog.Entries[1]);
        }

        [Fact]
        public void EachLicensingNotificationHasItsEventIdSeverityAndSubsystemDescription()
        {
            var eventLog = new RecordingEventLog();
            var builder = CreateNotifierFactoryBuilder(eventLog, new RecordingMailSender());
            var factories = new[]
            {
                builder.CreateLicenseExpirationNotifierFactory(), builder.CreateLicenseOutdatedNotifierFactory(),
                builder.CreateLicensingTicketUpdateFailedFactory(), builder.CreateLicensingTicketExpirationFactory(),
                builder.CreateLicenseNotInstalledNotifierFactory(), builder.CreateLicenseBlacklistedNotifierFactory()
            };

            TestDoubles.CaptureConsole(() =>
            {
                foreach (var factory in factories)
                {
                    // Each of the six notifiers is built with default settings and a null second
                    // argument, then fired once with the fixed Values.
                    factory.CreateNotifier(new NotificationSettings(), null).Notify(new Values());
                }
            });

            // For each entry, the second and third space-separated words are taken and a trailing
            // colon is trimmed. For example, "x Warning 1004: ..." gives "Warning 1004". The
            // expected list follows the order of the factories array.
            Assert.Equal(new[] { "Warning 1004", "Error 1005", "Warning 1015", "Error 1016", "Error 1007", "Error 1006" },
                eventLog.Entries.Select(entry => string.Join(" ", entry.Split(' ').Skip(1).Take(2)).TrimEnd(':')));
            // The test's ResourceProvider renders a resource as its key followed by the arguments
            // in parentheses. Every entry must therefore end with a newline and the subsystem
            // description passed to the builder.
            Assert.All(eventLog.Entries, entry => Assert.EndsWith(Environment.NewLine + "Licensing_SubsystemDescription(Base licensing)", entry));
            // The first message takes the date, days and key number from Values, and "EX01" from
            // the builder.
            Assert.Contains("Licensing_ExpirationEventLogMessage(2027-01-31, 5, KEY-1, EX01)", eventLog.Entries[0]);
        }

        [Fact]
        public void LicensingNotifierMailsWithTheSettingsCurrentAtTheCall()
        {
            var mails = new RecordingMailSender();
            // The notifier gets its two subsets by property assignment, and a property can be
            // replaced between notifications.
            var notifier = new LicensingNotifier(CreateNotifierFactoryBuilder(new RecordingEventLog(), mails).CreateLicenseExpirationNotifierFactory());
            notifier.NotificationListSubset = _configuration.Load<INotificationListSubset5>();
            notifier.NotificationListSubset.LicenseNotificationsSettings = new NotificationSettings { NotifyAdministrator = true };
            notifier.EmailSendingSettingsSubset = _configuration.Load<IEmailSendingSettingsSubset>();
            notifier.EmailSendingSettingsSubset.AdministratorEmailAddress = "first@example.org";

            TestDoubles.CaptureConsole(() =>
            {
                notifier.Notify(new Values());
                notifier.EmailSendingSettingsSubset = _configuration.Load<IEmailSendingSettingsSubset>();
                notifier.EmailSendingSettingsSubset.AdministratorEmailAddress = "second@example.org";
                notifier.Notify(new Values());
                notifier.NotificationListSubset.LicenseNotificationsSettings = new NotificationSettings();
                notifier.Notify(new Values());
            });

            Assert.Equal(new[] { "first@example.org", "second@example.org" }, mails.Messages.Select(message => message.To.Single().Address));
            // The subject is rendered from EXPIRATION_DAYS 5 and the server name "EX01".
            Assert.Equal("Licensing_ExpirationNotificationSubject(5, EX01)", mails.Messages[0].Subject);
        }

        private static LicensingNotifierFactoryBuilder CreateNotifierFactoryBuilder(IEventLogLogger eventLog, IEmailSender mailSender)
        {
            var resourceProvider = new ResourceProvider();
            var templateTransformer = new TemplateTransformer(Marker.PercentMarker);
            // "EX01" is the server name and "Base licensing" the subsystem description that the
            // assertions above look for. The percent-marker transformer is shared by the event log
            // templates and the email factory.
            return new LicensingNotifierFactoryBuilder(resourceProvider, "EX01", new NotificationTemplateBuilder(resourceProvider, "Base licensing"),
                templateTransformer, eventLog, new TemplatedEmailFactory(templateTransformer), mailSender,
                new ComponentLogger<NotificationEvents>("Licensing"), new SupportInformationLogger(new ComponentLogger("Licensing")), null);
        }

        private sealed class Values : IEntityValueProvider
        {
            /// <summary>
            /// Fixed placeholder values for every notifier. TICKET_UPDATE_ERROR is included for the
            /// ticket-update notifier, which the other notifiers do not need.
            /// </summary>
            public IDictionary<string, string> GetValues()
            {
                return new Dictionary<string, string> { { "EXPIRATION_DAYS", "5" }, { "EXPIRATION_DATE", "2027-01-31" }, { "LICENSE_NUMBER", "KEY-1" }, { "TICKET_UPDATE_ERROR", "refused" } };
            }
        }

        private sealed class RecordingMailSender : IEmailSender
        {
            public List<MailMessage> Messages { get; } = new List<MailMessage>();

            public void Send(MailMessage message)
            {
                Messages.Add(message);
            }
        }

        private sealed class LicensingStatusSource : ILicensingStatusChangedEventProvider, ILicensingStatusProvider
        {
            public event Action LicensingStatusChanged;

            /// <summary>
            /// Info is returned as the same object on every call, so a test can change its key or
            /// dates and then call Change.
            /// </summary>
            public LicensingStatusInfo2 Info { get; } = new LicensingStatusInfo2();

            public LicensingStatusInfo2 GetLicensingStatusInfo()
            {
                return Info;
            }

            /// <summary>
            /// The level is set before the event is raised, so a handler that reads the status sees
            /// the new level. With no subscriber, nothing is raised.
            /// </summary>
            public void Change(FunctionalityLevel level)
            {
                Info.FunctionalityLevel = level;
                LicensingStatusChanged?.Invoke();
            }
        }

        /// <summary>Records each call with the login that the licensing subset holds at that moment.</summary>
        private sealed class RecordingLicensingProvider : ILicensingProvider
        {
            private readonly IConfigurationManager _configuration;

            public RecordingLicensingProvider(IConfigurationManager configuration)
            {
                _configuration = configuration;
            }

            public List<string> Calls { get; } = new List<string>();

            public LicensingStatusInfo2 GetLicensingStatusInfo() { Record("GetLicensingStatusInfo"); return null; }
            public LicenseOperationResult ChangeActiveKey(byte[] key) { Record("ChangeActiveKey"); return null; }
            public LicenseOperationResult ChangeAdditionalKey(byte[] key) { Record("ChangeAdditionalKey"); return null; }
            public LicenseOperationResult ApplyActivationCode(string activationCode) { Record("ApplyActivationCode"); return null; }
            public LicenseOperationResult RefreshTicket() { Record("RefreshTicket"); return null; }
            public void RefreshDataStorage() { Record("RefreshDataStorage"); }
            public void RemoveActiveKey() { Record("RemoveActiveKey"); }
            public void RemoveAdditionalKey() { Record("RemoveAdditionalKey"); }
            public LicenseApplicabilityCheckResult2 CheckLicenseApplicability(LicenseObjectToCheck licenseObject) { Record("CheckLicenseApplicability"); return null; }

            /// <summary>
            /// Each entry has the form "Name:login". A null login leaves nothing after the colon,
            /// as in "RefreshTicket:".
            /// </summary>
            private void Record(string call)
            {
                Calls.Add(call + ":" + _configuration.Load<ILicensingDataSubset>().AuditDataUserLogin);
            }
        }
    }
}
