/*
 * Starts each out-of-process service through RunningProcess and checks what it logs and what it
 * places in PublishedServicesRegistry. It then probes the running process's common container for
 * the KSN folder choice and the crash flag. The last test builds the mailbox interceptor in a bare
 * container with no running scanner.
 */
using BusinessRules.Antivirus.EwsBackgroundScanning;
using Configuration.SecurityForExchange;
using Enterprise.AI.Interop.ZufLight;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Enterprise.Common.ServiceInfrastructure;
using Enterprise.Configuration.Subsets.DeploymentInformation;
using Enterprise.Configuration.Subsets.Diagnostics;
using Enterprise.Eka.Interfaces.ZufLight;
using Enterprise.Logging.ComponentLogging;
using Enterprise.Scanning.Antiphishing;
using InterceptorContext;
using InterceptorContext.MessageProperties;
using Renvilia.Containers.Antivirus;
using Xunit;

namespace Renvilia.Containers.Tests
{
    public class OutprocProcessesTests
    {
        /// <summary>
        /// Each row pairs a process name with the logging component whose name prefixes its start
        /// and stop lines; "ksn" logs under Kernel.
        /// </summary>
        [Theory]
        [InlineData("antivirus-scanner", "AntivirusScanner")]
        [InlineData("mailbox-scanner", "AntivirusMailboxAgent")]
        [InlineData("antiphishing-scanner", "AntiphishingEngine")]
        [InlineData("ksn", "Kernel")]
        [InlineData("updater", "Updater")]
        [InlineData("licensing", "Licensing")]
        public void EachProcessStartsAndStopsUnderItsLoggingComponent(string process, string component)
        {
            var running = new RunningProcess(process);
            // Disposing before asserting makes the "stopped" line part of the log. Log stays
            // readable afterwards because the StringWriter is never disposed.
            running.Dispose();

            Assert.Contains("[" + component + "] Information (0): started " + process, running.Log);
            Assert.Contains("[" + component + "] Information (0): stopped " + process, running.Log);
        }

        [Fact]
        public void KsnPublishesTheLoggingStatisticsSender()
        {
            using (var running = new RunningProcess("ksn"))
            {
                // The lookup runs inside the using block, while the process is still running and
                // its services are still published.
                Assert.IsType<LoggingZufLightStatisticsSender>(PublishedServicesRegistry.Find(typeof(IZufLightStatisticsSender)));
                // The word in parentheses is the level the service is published with: Common here,
                // System for the mailbox scanner's tasks manager below.
                Assert.Contains("published IZufLightStatisticsSender (Common)", running.Log);
            }
        }

        [Fact]
        public void MailboxScannerPublishesItsTasksManagerWithSystemSecurity()
        {
            using (var running = new RunningProcess("mailbox-scanner"))
            {
                Assert.IsType<MailboxScanningTasksManager>(PublishedServicesRegistry.Find(typeof(IMailboxScanningTasksManager)));
                Assert.Contains("published IMailboxScanningTasksManager (System)", running.Log);
            }
        }

        [Fact]
        public void AntiphishingScannerPublishesTheTestableMailChecker()
        {
            using (var running = new RunningProcess("antiphishing-scanner"))
            {
                Assert.IsType<TestableAntiphishingMailCheckerDecorator>(PublishedServicesRegistry.Find(typeof(IAntiphishingMailChecker)));
                Assert.Contains("published IAntiphishingMailChecker", running.Log);
            }
        }

        [Fact]
        public void KsnFoldersFollowWhetherAntispamIsInstalled()
        {
            using (var running = new RunningProcess("ksn"))
            {
                var common = running.Process.CommonContainer;
                // With no Antispam component in the deployment information, both folders sit under
                // av and end with a backslash.
                Assert.Equal("bases\\av\\bases\\", common.GetKsnConfigurationFolder());
                Assert.Equal("bases\\av\\cache\\", common.GetKsnModuleCacheFolder());

                // Adding an Antispam component to the deployment subset while the process runs
                // moves both folders to as, so the folders follow the configuration without a
                // restart.
                var antispam = new Enterprise.Configuration.SubsetTypeManager().CreateObject<IComponentInformation>();
                antispam.ComponentId = "Antispam";
                common.ConfigurationManager().Modify<IRenviliaDeploymentInformation>(subset => subset.Components.Add(antispam));

                Assert.Equal("bases\\as\\bases\\", common.GetKsnConfigurationFolder());
                Assert.Equal("bases\\as\\cache\\", common.GetKsnModuleCacheFolder());
            }
        }

        [Fact]
        public void ProcessFailureSetsTheCrashFlagInTheConfiguration()
        {
            using (var running = new RunningProcess("licensing"))
            {
                var common = running.Process.CommonContainer;
                Assert.False(common.ConfigurationManager().Load<IProcessCrashSubset>().IsProcessCrashed);

                // The crash flag starts false, so a true value after this call can only come from
                // SaveFailureEvent writing it.
                common.ProcessFailureEventSaver().SaveFailureEvent();

                Assert.True(common.ConfigurationManager().Load<IProcessCrashSubset>().IsProcessCrashed);
            }
        }

        [Fact]
        public void MailboxInterceptorDefersOrRechecksWhenNoProcessorIsPublished()
        {
            // No mailbox-scanner process runs here, so no message processor is published; the
            // container name only selects which services it registers.
            using (var container = new StrictXmlOverridableLiteContainerFactory(new EmptyComponentLogger()).CreateContainer("MailboxScannerService"))
            {
                var interceptor = new MailboxInterceptorContainer(container, new EagerObjectsInitializer(container));
                // Registration is completed after the interceptor container has added its
                // providers and before the processor is resolved.
                container.OnProvidersRegistrationIsComplete();

                var result = interceptor.MessageProcessor().Process(new AntivirusVsapiProcessorRequest("content", new VsapiMessagePropertySet()));

                // With nothing published to hand the message to, the request is answered with
                // DeferOrRecheck rather than scanned.
                Assert.Equal(FilterAction.DeferOrRecheck, result.Action);
            }
        }
    }
}
