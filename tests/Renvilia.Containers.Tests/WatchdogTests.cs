using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using BackupServices;
using BackupServices.ClientFacade;
using BackupServices.Utilities;
using Common;
using Common.Licensing;
using Configuration.SecurityForExchange.AttachmentFiltering;
using Configuration.SecurityForExchange.ExchangeServer;
using Configuration.SecurityForExchange.Ksn;
using Configuration.SecurityForExchange.Licensing;
using Enterprise.Common;
using Enterprise.Common.Services;
using Enterprise.Configuration.Subsets.Licensing;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Statistics.Core;
using Enterprise.Updater.Tasks.Interfaces;
using ExchangeWebServicesMailSender;
using Renvilia.Containers.AntiPhishing;
using Renvilia.Containers.Antispam;
using Renvilia.Containers.Antivirus;
using Renvilia.Containers.Licensing;
using Renvilia.Containers.Watchdog.ExchangeStorages;
using Statistics.Dashboard;
using Statistics.Reports;
using Xunit;

namespace Renvilia.Containers.Tests
{
    public class WatchdogTests
    {
        /// <summary>
        /// Deploying all three components makes the watchdog choose the real feature containers
        /// instead of the stubs.
        /// </summary>
        private const string AllComponents = "{\"Components\":[{\"ComponentId\":\"Antivirus\"},{\"ComponentId\":\"AntivirusEws\"},{\"ComponentId\":\"Antispam\"}]}";

        [Fact]
        public void ServiceStartsWithItsServicesPublishedUnderTheirRolesAndItsStopReachesTheLifecycleLogger()
        {
            // Disposed before the asserts, so the stop event (32404) is already in the log.
            var running = new RunningProcess("watchdog");
            running.Dispose();

            // Each service is expected with its transport and exactly these roles; a change in
            // roles breaks the match.
            Assert.Contains("published IProductRegistrationService (tcp localhost:13100, roles NetworkOperator DomainAdmins EnterpriseAdmins)", running.Log);
            Assert.Contains("published ILicensingStatusProvider (tcp localhost:13100, roles KsnProcessing Security Reports)", running.Log);
            Assert.Contains("published ILogger (pipe InternalUsers)", running.Log);
            Assert.Contains("[Configuration] Information (0): Upgrading the configuration to", running.Log);
            Assert.Contains("scheduled task AntivirusUpdateTask", running.Log);
            Assert.Contains("[Kernel] Information (32403): Started", running.Log);
            Assert.Contains("[Kernel] Information (32404): Stopped", running.Log);
        }

        [Fact]
        public void DeploymentInformationChoosesTheRealOrTheStubFeatureContainers()
        {
            // Without deployment information, every feature falls back to its stub container.
            using (var bare = new RunningProcess("watchdog"))
            {
                Assert.IsType<AntivirusFeatureContainerStub>(bare.Watchdog.Watchdog.AntivirusFeatureContainer);
                Assert.IsType<AntispamFeatureContainerStub>(bare.Watchdog.Watchdog.AntispamFeatureContainer);
                Assert.IsType<NoMailboxStoragesSettingsContainer>(bare.Watchdog.Watchdog.ExchangeStoragesSettingsStorageContainer);
            }
            using (var full = new RunningProcess("watchdog", WriteDeploymentInformation))
            {
                Assert.IsType<AntivirusFeatureContainer>(full.Watchdog.Watchdog.AntivirusFeatureContainer);
                Assert.IsType<AntispamFeatureContainer>(full.Watchdog.Watchdog.AntispamFeatureContainer);
                Assert.IsType<Exchange2013StoragesSettingsContainer>(full.Watchdog.Watchdog.ExchangeStoragesSettingsStorageContainer);
            }
        }

        [Fact]
        public void TheUpdateAndScanTasksOfTheInstalledFeaturesAreRegistered()
        {
            using (var bare = new RunningProcess("watchdog"))
            {
                // Background scanning belongs to the real antivirus container; the static watchdog
                // tasks exist either way.
                Assert.False(bare.Watchdog.Watchdog.AntivirusFeatureContainer.AntivirusTaskFactory().Supports("backgroundScanning"));
                Assert.True(bare.Watchdog.Watchdog.WatchdogTasksContainer.StaticTaskFactory().Supports("licensingExpiration"));
            }
            using (var full = new RunningProcess("watchdog", WriteDeploymentInformation))
            {
                var watchdog = full.Watchdog.Watchdog;
                Assert.True(watchdog.AntivirusFeatureContainer.AntivirusTaskFactory().Supports("antivirusUpdating"));
                Assert.True(watchdog.AntivirusFeatureContainer.AntivirusTaskFactory().Supports("backgroundScanning"));
                // Even when antispam is installed, its updating task is a LicensingBlacklistedTask
                // here.
                Assert.IsType<LicensingBlacklistedTask>(watchdog.AntispamFeatureContainer.AntispamTaskFactory().CreateTask("antispamUpdating"));
                Assert.True(watchdog.WatchdogTasksContainer.StaticTaskFactory().Supports("updateRetranslationMirror"));
            }
        }

        [Fact]
        public void TheEveryMinuteBackupTasksRunOnTheirSchedule()
        {
            using (var running = new RunningProcess("watchdog", WriteDeploymentInformation))
            {
                // Polls for up to 150 × 500 ms = 75 s and stops once the last task has started;
                // the earlier ones are then expected too.
                for (var i = 0; i < 150 && !running.Log.Contains("started task backupFullWarningPoster"); i++)
                {
                    Thread.Sleep(500);
                }

                Assert.Contains("started task backupDailyCleanups", running.Log);
                Assert.Contains("started task backupAlmostFullWarningPoster", running.Log);
                Assert.Contains("started task backupFullWarningPoster", running.Log);
                // No licensing task starts on its own during this wait.
                Assert.DoesNotContain("started task licensing", running.Log);
            }
        }

        [Fact]
        public void AnOverrideOfTheUpdaterComponentsIsACommaSeparatedList()
        {
            // watchdog.xml in the data folder overrides the components; "a,b" splits on the comma
            // into two entries.
            using (var running = new RunningProcess("watchdog", folder => File.WriteAllText(Path.Combine(folder, "watchdog.xml"), "<Overrides><AntivirusUpdateComponents>a,b</AntivirusUpdateComponents></Overrides>")))
            {
                Assert.Equal(new[] { "a", "b" }, running.Watchdog.Watchdog.CommonRenviliaUpdaterContainer.AntivirusUpdateComponents());
            }
        }

        [Fact]
        public void MailboxCountOfAServerWithoutTheMailboxRoleReachesItsSubset()
        {
            using (var running = new RunningProcess("watchdog"))
            {
                var configuration = running.Watchdog.Watchdog.ConfigurationContainer.ConfigManager();
                // The count arrives asynchronously; this polls for up to 100 × 50 ms = 5 s until
                // the subset is valid.
                for (var i = 0; i < 100 && !configuration.Load<IExchangeMailboxCountSubset>().IsValid; i++)
                {
                    Thread.Sleep(50);
                }

                var subset = configuration.Load<IExchangeMailboxCountSubset>();
                Assert.True(subset.IsValid);
                // A server without the mailbox role reports zero mailboxes.
                Assert.Equal(0, subset.Count);
            }
        }

        [Fact]
        public void ASubsetSavedThroughTheConfigurationReachesItsPersistedPropertyAndAWatchableOneIsAudited()
        {
            using (var running = new RunningProcess("watchdog"))
            {
                var watchdog = running.Watchdog.Watchdog;
                var configuration = watchdog.ConfigurationContainer.ConfigManager();

                // A save through the configuration must reach the reloader's property without a
                // restart.
                configuration.Modify<IKsnCloudSettingsSubset4>(subset => subset.KsnCloudType = KsnCloudType.KpsnCloud);
                configuration.Modify<IAttachmentFilteringFormats>(subset => { subset.AuditDataUserLogin = "CORP\\admin"; subset.List = new List<uint> { 7 }; });

                Assert.Equal(KsnCloudType.KpsnCloud, watchdog.KsnSettingsAwareOutprocReloader().KsnCloudSettingsSubset.KsnCloudType);
                // The audit of a watchable subset lands in the process log.
                Assert.Contains("Configuration_SubsetChanged IAttachmentFilteringFormats by CORP\\admin", running.Log);
            }
        }

        [Fact]
        public void TheRefusedLicenceBringsTheLicensingSubsetToTheUnlicensedLevelAndLogsNoChangeThatDidNotHappen()
        {
            using (var running = new RunningProcess("watchdog", folder =>
            {
                WriteSubset(folder, "ILicensingStatusSubset", "{\"FunctionalityLevel\":1}");
                WriteSubset(folder, "IServerProductInstallation3", "{\"ServerIdentifier\":\"SRV-01\"}");
                // The C# "\\\\" is a JSON "\\", so the stored login is CORP\bob.
                WriteSubset(folder, "ILicensingDataSubset", "{\"AuditDataUserLogin\":\"CORP\\\\bob\"}");
            }))
            {
                var subset = running.Watchdog.Watchdog.ConfigurationContainer.ConfigManager().Load<ILicensingStatusSubset>();
                // The refused licence sets the level to NoFunctionality, but neither a user change
                // nor a no-op difference is logged.
                Assert.Equal(FunctionalityLevel.NoFunctionality, subset.FunctionalityLevel);
                Assert.DoesNotContain("Licensing_LicenseWasChangedByUser", running.Log);
                Assert.DoesNotContain("NoFunctionality -> NoFunctionality", running.Log);
            }
        }

        [Fact]
        public void AKeyChangeThroughTheWatchdogIsAuditedAndTheLicenceServerRefusesIt()
        {
            using (var running = new RunningProcess("watchdog"))
            {
                var watchdog = running.Watchdog.Watchdog;

                // Any key is refused; the attempt still records the caller's WCF login for the
                // audit.
                Assert.Equal(LicenseOperationResult.Refused, watchdog.BaseLicensingProviderForUi().ChangeActiveKey(new byte[] { 1 }));
                Assert.Equal(UserLoginExtractor.GetWcfUserLogin(), watchdog.ConfigurationContainer.ConfigManager().Load<ILicensingDataSubset>().AuditDataUserLogin);
                Assert.Equal(FunctionalityLevel.NoFunctionality, watchdog.BaseLicensingContainer.LicensingStatusProvider().GetLicensingStatusInfo().FunctionalityLevel);
            }
        }

        [Fact]
        public void TheLicenceNotInstalledTaskLogsItsEventWithoutAnInstalledKey()
        {
            using (var running = new RunningProcess("watchdog"))
            {
                ((TaskOperator)running.Watchdog.Watchdog.TaskManager().GetTaskOperator("licensingNotInstalled")).Start();

                Assert.Contains("[Licensing] Error (1007): Licensing_NotInstalledEventLogMessage()", running.Log);
            }
        }

        [Fact]
        public void TheRetranslationMirrorUpdateStartsWhenTheBasesDistributionSettingsChange()
        {
            using (var running = new RunningProcess("watchdog"))
            {
                // Nothing is started before the settings change.
                Assert.DoesNotContain("started task", running.Log);

                // Even an empty modification counts as a change and starts the mirror update.
                running.Watchdog.Watchdog.ConfigurationContainer.ConfigManager().Modify<IBasesDistributionSettings>(subset => { });

                Assert.Contains("[Kernel] Information (32414): started task updateRetranslationMirror", running.Log);
            }
        }

        [Fact]
        public void TheBackupFullnessTasksWarnFromNinetyPercentAndReportAFullStoreFromAHundred()
        {
            using (var running = new RunningProcess("watchdog"))
            {
                var tasks = running.Watchdog.Watchdog.WatchdogTasksContainer.StaticTaskFactory();
                var almostFull = Assert.IsType<BackupFullnessReporter>(tasks.CreateTask("backupAlmostFullWarningPoster"));
                var full = Assert.IsType<BackupFullnessReporter>(tasks.CreateTask("backupFullWarningPoster"));

                // The almost-full warning covers 90 to 100 percent; the full report starts at 100
                // with no upper bound (uint.MaxValue).
                Assert.Equal((BackupStoreEvent.BackupIsAlmostFull, 90u, 100u), (almostFull.ReportedEvent, almostFull.LowestReportableFillPercentage, almostFull.HighestReportableFillPercentage));
                // Only the almost-full message carries the percentage.
                Assert.Equal("Backup_StoreIsAlmostFullWarning(95)", almostFull.GetReportedMessage("95"));
                Assert.Equal((BackupStoreEvent.BackupIsFull, 100u, uint.MaxValue), (full.ReportedEvent, full.LowestReportableFillPercentage, full.HighestReportableFillPercentage));
                Assert.Equal("Backup_StoreIsFullError()", full.GetReportedMessage("100"));
            }
        }

        [Fact]
        public void EachAntivirusReportTemplateHasTheTransformerAndReportTypeOfItsDetailAndSource()
        {
            using (var running = new RunningProcess("watchdog"))
            {
                var statistics = running.Watchdog.Watchdog.WatchdogStatisticsContainer;

                var detailedTransport = ((ReportBuilder)statistics.AntivirusDetailedTransportReportTemplate()).Arguments;
                var detailedTransformer = Assert.IsType<AntivirusDetailedReportTransformer>(detailedTransport.Transformer);
                Assert.Equal(ReportType.Transport, detailedTransport.ReportType);
                Assert.EndsWith("AntivirusDetailedReport.xsl", (string)detailedTransformer.ReportPath);
                // Only the detailed transport template keeps the aggregated statistics.
                Assert.True(detailedTransformer.KeepAggregatedAntivirusStatistics);

                var standardMailbox = ((ReportBuilder)statistics.AntivirusStandardMailboxReportTemplate()).Arguments;
                Assert.Equal(ReportType.Mailbox, standardMailbox.ReportType);
                Assert.EndsWith("AntivirusStandardReport.xsl", (string)Assert.IsType<AntivirusStandardReportTransformer>(standardMailbox.Transformer).ReportPath);
            }
        }

        [Fact]
        public void TheDashboardCountsTheAntivirusVerdictsAsGoodBadOrUnchecked()
        {
            using (var running = new RunningProcess("watchdog"))
            {
                var dashboard = (DashboardDataProviderDaemon)running.Watchdog.Watchdog.WatchdogDashboardContainer.DashboardDataProvider();
                var environment = dashboard.DataBuilder.Environment;

                foreach (var fetcher in new[] { environment.MailboxAntivirusStatisticsFetcher, environment.TransportAntivirusStatisticsFetcher })
                {
                    var verdicts = fetcher.Parameters.ReportModelParameters;
                    Assert.Equal(new[] { 0 }, verdicts.Good);
                    Assert.Equal(new[] { 1, 2 }, verdicts.Bad);
                    // The codes are compared in this order.
                    Assert.Equal(new[] { 12, 13, 11, 8 }, verdicts.Unchecked);
                }
                // Only the transport fetcher's Uncertain codes are checked.
                Assert.Equal(new[] { 100, 10 }, environment.TransportAntivirusStatisticsFetcher.Parameters.ReportModelParameters.Uncertain);
            }
        }

        [Fact]
        public void EventsAreLoggedWithTheIdAndSeverityOfTheEventCatalogue()
        {
            using (var running = new RunningProcess("watchdog"))
            {
                running.Watchdog.Watchdog.WatchdogBackupContainer.BackupLogger().Write(BackupLogEventType.CreateStackFileError);

                // Id and severity come from the event catalogue, not from the caller.
                Assert.Contains("[Backup] Error (42407): CreateStackFileError", running.Log);

                running.Watchdog.Watchdog.CreateComponentLogger<Enterprise.Updater.Tasks.UpdaterEventType>("Updater").Write(Enterprise.Updater.Tasks.UpdaterEventType.ProductUpdateFailed);
                var antispamEngineLogger = running.Watchdog.Watchdog.CreateComponentLogger<Exchange.Scanning.Antispam.Interfaces.LogLevel>("AntispamEngine");
                antispamEngineLogger.Write(Exchange.Scanning.Antispam.Interfaces.LogLevel.Error);
                // Diagnostic100 is logged as Verbose, with its own id 13701.
                antispamEngineLogger.Write(Exchange.Scanning.Antispam.Interfaces.LogLevel.Diagnostic100);

                Assert.Contains("[Updater] Error (42707): ProductUpdateFailed", running.Log);
                Assert.Contains("[AntispamEngine] Error (13706): Error", running.Log);
                Assert.Contains("[AntispamEngine] Verbose (13701): Diagnostic100", running.Log);
            }
        }

        [Fact]
        public void TheSettingsForKscArePublishedToKsc()
        {
            using (var running = new RunningProcess("watchdog"))
            {
                var configuration = running.Watchdog.Watchdog.ConfigurationContainer;
                // A newly created provider must return the very instances the configuration
                // container made.
                var ksc = new PublishedServicesProvider();

                Assert.Same(configuration.LicensingSubsetForKscProvider(), ksc.GetService<ISettingsForKscTransferService<LicensingSubsetForKsc, ISettingsSubset>>());
                Assert.Same(configuration.AntivirusAntispamSubsetForKscProvider(), ksc.GetService<ISettingsForKscTransferService<AntivirusAntispamSubsetForKsc, ISettingsSubset>>());
                Assert.Same(configuration.AntiPhishingSubsetForKscProvider(), ksc.GetService<ISettingsForKscTransferService<AntiPhishingSubsetForKsc, ISettingsSubset>>());
            }
        }

        private static void WriteDeploymentInformation(string dataFolder)
        {
            WriteSubset(dataFolder, "IRenviliaDeploymentInformation", AllComponents);
        }

        /// <summary>
        /// Writes config/&lt;subsetType&gt;.json under the data folder, creating the folder and
        /// overwriting any earlier file. Call it before the process starts so the subset is there
        /// at startup.
        /// </summary>
        internal static void WriteSubset(string dataFolder, string subsetType, string json)
        {
            Directory.CreateDirectory(Path.Combine(dataFolder, "config"));
            File.WriteAllText(Path.Combine(dataFolder, "config", subsetType + ".json"), json);
        }
    }
}
