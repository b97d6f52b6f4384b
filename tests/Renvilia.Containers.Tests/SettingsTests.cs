/*
 * Covers three configuration behaviours. The first is the upgrade the watchdog runs when the
 * stored product version is older than 1.0. The second is the audit of subset changes by
 * SubsetsVersionWatcherWithAudit. The third is when KsnSettingsAwareOutprocReloader reloads the
 * antispam controllers. Every test gets a fresh data folder and a ConfigurationManager raising its
 * updates on _notifier, which the audit watcher also listens to.
 */
using Enterprise.Logging;
using System;
using System.Collections.Generic;
using Common.Configuration.ConfigurationVersioning;
using Configuration.SecurityForExchange.AttachmentFiltering;
using Configuration.SecurityForExchange.Ksn;
using Configuration.SecurityForExchange.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.OutprocInfrastructure;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Configuration.Logging;
using Enterprise.Configuration.Subsets.Miscellaneous;
using Enterprise.Configuration.Subsets.ServerInstallationSettings;
using Enterprise.Configuration.SubsetTraits;
using Enterprise.Configuration.UpdateNotifications;
using Enterprise.Eka.Interfaces.Licensing;
using Renvilia.Containers.Watchdog;
using Xunit;

namespace Renvilia.Containers.Tests
{
    public class SettingsTests
    {
        private readonly SubsetUpdatingNotifier _notifier = new SubsetUpdatingNotifier();
        private readonly ConfigurationManager _configuration;

        public SettingsTests()
        {
            // xUnit builds a new instance for each test, so each test runs in its own empty
            // folder.
            TestDoubles.UseFreshDataFolder();
            _configuration = new ConfigurationManager(_notifier);
        }

        [Fact]
        public void UpgraderUpgradesOnlyWhenTheProductVersionGrew()
        {
            // A null stored version logs no upgrade. "0.9" logs the local version and upgrades
            // IDebuggingSettings. "1.0", equal to the product version, logs no upgrading at all.
            // Upgrade itself asserts that every case ends at 1.0 with UseLastInstallationData
            // false.
            Assert.DoesNotContain("Upgraded", Upgrade("null"));

            var olderVersion = Upgrade("\"0.9\"");
            Assert.Contains("Local configuration version=0.9", olderVersion);
            Assert.Contains("Upgraded IDebuggingSettings", olderVersion);

            Assert.DoesNotContain("Upgrading", Upgrade("\"1.0\""));
        }

        [Fact]
        public void WatcherAuditsChangesOfWatchableSubsetsExceptUpgradesAndAnonymousOnes()
        {
            var eventLog = new RecordingEventLog();
            var resourceProvider = new ResourceProvider();
            var descriptions = new SubsetDescriptionProvider();
            // Only the difference provider, the event-log writer and the name extractor are
            // supplied; the other arguments are null.
            var audit = new SubsetChangesAuditLogger(
                new RenviliaSubsetsDifferenceProviderFactory(null, null, resourceProvider).CreateSubsetsDifferenceProvider(), null,
                new SubsetChangedLogger(eventLog, new EventLogParameters(EventSeverity.Information, "Configuration", (EventLogId)30000), resourceProvider, null),
                null, new SubsetNameExtractor(descriptions));
            // The watcher is given _notifier, the notifier the configuration manager raises
            // updates on; the minute period never matters because ManualJobExecuter runs nothing
            // on its own.
            new SubsetsVersionWatcherWithAudit(new SubsetsVersionWatcherParams(_notifier, new SubsetUpdatingNotifier(), new ManualJobExecuter(), null, _configuration, TimeSpan.FromMinutes(1)),
                audit, descriptions);

            // Of these four changes only the first is audited: the upgrade login, the empty login
            // and the licensing status subset leave no entry.
            _configuration.Modify<IAttachmentFilteringFormats>(subset => { subset.AuditDataUserLogin = "CORP\\admin"; subset.List = new List<uint> { 7 }; });
            _configuration.Modify<IAttachmentFilteringFormats>(subset => { subset.AuditDataUserLogin = "UpgradeFromPreviousVersion"; subset.List = new List<uint> { 8 }; });
            _configuration.Modify<IAttachmentFilteringFormats>(subset => { subset.AuditDataUserLogin = string.Empty; subset.List = new List<uint> { 9 }; });
            _configuration.Modify<ILicensingStatusSubset>(subset => subset.FunctionalityLevel = FunctionalityLevel.FullFunctionality);

            var entry = Assert.Single(eventLog.Entries);
            Assert.StartsWith("Configuration Information 30000: Configuration_SubsetChanged IAttachmentFilteringFormats by CORP\\admin: ", entry);
            // The entry names the field and shows old and new values; file type 7 appears as its
            // resource name, and the old list is empty.
            Assert.Contains("List: [] -> [FileRecognizerFileType_7]", entry);
        }

        [Fact]
        public void KsnReloaderReloadsTheAntispamControllersWhenTheKpsnSettingsChangeEvenWithoutAntispamInstalled()
        {
            var controllers = new RecordingReloader();
            KsnSettingsAwareOutprocReloader reloader;
            // The deployment lists only Antivirus, so antispam counts as not installed; the
            // reloader is built from the watchdog's guards and used after the watchdog has
            // stopped.
            using (var running = new RunningProcess("watchdog", folder => WatchdogTests.WriteSubset(folder, "IRenviliaDeploymentInformation", "{\"Components\":[{\"ComponentId\":\"Antivirus\"}]}")))
            {
                var watchdog = running.Watchdog.Watchdog;
                reloader = new KsnSettingsAwareOutprocReloader(controllers, watchdog.AntispamFeatureContainer.BasesGuard(), watchdog.AntivirusCommonUpdaterContainer.AntivirusBasesGuard());
            }

            // The first two assignments, a switch from KPSN to KSN, give one reload.
            reloader.KsnCloudSettingsSubset = Ksn(KsnCloudType.KpsnCloud, 1);
            reloader.KsnCloudSettingsSubset = Ksn(KsnCloudType.KsnCloud, 2);
            Assert.Equal(1, controllers.Reloads);
            // Under KSN a change of the private files alone does not reload.
            reloader.KsnCloudSettingsSubset = Ksn(KsnCloudType.KsnCloud, 3);
            Assert.Equal(1, controllers.Reloads);
            // Switching back to KPSN reloads once; repeating the same value does not.
            reloader.KsnCloudSettingsSubset = Ksn(KsnCloudType.KpsnCloud, 3);
            reloader.KsnCloudSettingsSubset = Ksn(KsnCloudType.KpsnCloud, 3);
            Assert.Equal(2, controllers.Reloads);
            // Under KPSN a change of the private files reloads again, making 3.
            reloader.KsnCloudSettingsSubset = Ksn(KsnCloudType.KpsnCloud, 4);
            Assert.Equal(3, controllers.Reloads);
        }

        /// <summary>Starts the watchdog on a configuration of the given version; it leaves the product's version and no last installation data.</summary>
        private static string Upgrade(string localVersion)
        {
            using (var running = new RunningProcess("watchdog", folder =>
            {
                WatchdogTests.WriteSubset(folder, "IProductVersionSubsetLocal", "{\"ProductVersion\":" + localVersion + "}");
                WatchdogTests.WriteSubset(folder, "IDebuggingSettings", "{\"UseLastInstallationData\":true}");
            }))
            {
                var configuration = running.Watchdog.Watchdog.ConfigurationContainer.ConfigManager();
                Assert.Equal("1.0", configuration.Load<IProductVersionSubsetLocal>().ProductVersion);
                Assert.False(configuration.Load<IDebuggingSettings>().UseLastInstallationData);
                return running.Log;
            }
        }

        /// <summary>
        /// Loads the current subset and overwrites its cloud type and a one-byte KcPrivateXms; the
        /// result only feeds the reloader and is not saved back.
        /// </summary>
        private IKsnCloudSettingsSubset4 Ksn(KsnCloudType type, byte privateFiles)
        {
            var subset = _configuration.Load<IKsnCloudSettingsSubset4>();
            subset.KsnCloudType = type;
            subset.KcPrivateXms = new[] { privateFiles };
            return subset;
        }

        private sealed class RecordingReloader : IOutprocControllersReloader
        {
            public int Reloads { get; private set; }

            public void ReloadControllers(string controllerId)
            {
                // Every reload must name the antispam bases controller, or the test fails here.
                Assert.Equal(StaticConfiguration.AS.BasesControllerId, controllerId);
                Reloads++;
            }
        }
    }
}
