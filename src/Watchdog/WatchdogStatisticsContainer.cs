/*
 * Wires the watchdog's report generation: six report builders (antispam standard and detailed,
 * antivirus standard and detailed for mailbox and transport sources) are combined into one
 * AggregatedReportBuilder inside ReportGenerationTaskArguments, which the task factory receives.
 * Every builder reads its statistics through AggregatedStatisticsFetcher, and report schedules
 * come from a settings container looked up for this server's FQDN. Several registration lambdas
 * read properties that are assigned further down the constructor (for example the antispam
 * templates call AggregatedStatisticsFetcher, set later), so they depend on being invoked only
 * after construction has finished.
 */
using System;
using Common.Statistics;
using Configuration.SecurityForExchange.Statistics;
using Enterprise.Common.LiteContainer;
using Enterprise.Statistics.Reports;
using Statistics;
using Statistics.Merging;
using Statistics.Reports;

namespace Renvilia.Containers.Watchdog
{
    public sealed class WatchdogStatisticsContainer : LiteContainerBase
    {
        private readonly WatchdogContainer _watchdogContainer;

        public WatchdogStatisticsContainer(ILiteContainerContentManager container,
            WatchdogContainer watchdogContainer)
            : base(container)
        {
            _watchdogContainer = watchdogContainer;
            // The connection factory is passed as a lambda, so SqlConnectionFactory is called only
            // when the statistics component invokes it, not here.
            StatisticsComponentContainer = new StatisticsComponentContainer(
                container,
                "Watchdog",
                watchdogContainer,
                () => watchdogContainer.SqlConnectionFactory());

            // The two antispam templates differ only in detalization, which picks both the
            // stylesheet and the transformer class.
            AntispamStandardReportTemplate = RegisterSingleton(() => CreateAntispamReportBuilder(ReportDetalization.Standard));
            AntispamDetailedReportTemplate = RegisterSingleton(() => CreateAntispamReportBuilder(ReportDetalization.Detailed));

            // The four antivirus templates cover every combination of element source and
            // detalization.
            AntivirusStandardMailboxReportTemplate = RegisterSingleton(() => CreateAntivirusReportBuilder(AntivirusStatisticsElementSource.Mailbox, ReportDetalization.Standard));
            AntivirusStandardTransportReportTemplate = RegisterSingleton(() => CreateAntivirusReportBuilder(AntivirusStatisticsElementSource.Transport, ReportDetalization.Standard));
            AntivirusDetailedMailboxReportTemplate = RegisterSingleton(() => CreateAntivirusReportBuilder(AntivirusStatisticsElementSource.Mailbox, ReportDetalization.Detailed));
            AntivirusDetailedTransportReportTemplate = RegisterSingleton(() => CreateAntivirusReportBuilder(AntivirusStatisticsElementSource.Transport, ReportDetalization.Detailed));
            // Invoking the six template properties inside this lambda means the aggregated builder
            // holds the same instances those properties return; the performer stores reports and
            // logs report events, and the sender delivers them.
            ReportGenerationTaskArguments = RegisterSingleton(
                () => new ReportGenerationTaskArguments(
                    new AggregatedReportBuilder(
                        AntispamStandardReportTemplate(),
                        AntispamDetailedReportTemplate(),
                        AntivirusStandardMailboxReportTemplate(),
                        AntivirusStandardTransportReportTemplate(),
                        AntivirusDetailedMailboxReportTemplate(),
                        AntivirusDetailedTransportReportTemplate()),
                    watchdogContainer.CommonContainer.CurrentTimeProvider(),
                    watchdogContainer.CommonContainer.RegionalSettingsCulture(),
                    new ReportGenerationPerformer(_watchdogContainer.ReportStorage(), _watchdogContainer.WatchdogLoggingContainer.ReportEventsLogger()),
                    watchdogContainer.StatisticsReportSender()));

            // The same settings container instance feeds both the task factory and the schedules
            // provider below.
            var reportingScheduleSettingsContainer = watchdogContainer.RegisterSettingsContainer(
                () => new RenviliaReportGenerationSettingsContainer());

            // The task list subset is fetched inside a lambda, so it is re-read for this server's
            // FQDN each time the factory calls it rather than captured once here.
            ReportGenerationTaskFactory = RegisterSingleton(
                () => new ReportGenerationTaskFactory(
                    StatisticsComponentContainer.ReportLogger(),
                    watchdogContainer.CommonContainer.ResourceProvider(),
                    () =>
                    reportingScheduleSettingsContainer().GlobalRenviliaReportGenerationTaskScheduleSettingsSubset.GetServerTaskListSubset(
                        watchdogContainer.ServerFqdn(),
                        watchdogContainer.ConfigurationContainer.SubsetTypeManager()),
                    ReportGenerationTaskArguments()));

            // Registered under the interface; merges results from the remote providers with a
            // fresh StatisticsMerger and consults the shutdown status manager.
            AggregatedStatisticsFetcher = RegisterSingleton<IAggregatedStatisticsFetcher>(() => new AggregatedStatisticsFetcher(
                new StatisticsMerger(),
                _watchdogContainer.RemoteProviderFactory(),
                _watchdogContainer.WatchdogLoggingContainer.ReportsLogger(),
                _watchdogContainer.ShutdownStatusManager()));

            // Builds its own NextTimeCalculatorFactory over the same clock that it also receives
            // directly.
            ReportGenerationTasksSchedulesProvider = RegisterSingleton(
                () => new ReportGenerationTasksSchedulesProvider(
                    new NextTimeCalculatorFactory(_watchdogContainer.CommonContainer.CurrentTimeProvider()),
                    watchdogContainer.ServerFqdn(),
                    watchdogContainer.ConfigurationContainer.SubsetTypeManager(),
                    reportingScheduleSettingsContainer(),
                    watchdogContainer.CommonContainer.CurrentTimeProvider()));
        }

        /// <summary>
        /// Each template is a Func returned by RegisterSingleton; callers invoke it to get the
        /// builder.
        /// </summary>
        public Func<IReportBuilder> AntispamStandardReportTemplate { get; }
        public Func<IReportBuilder> AntispamDetailedReportTemplate { get; }

        public Func<IReportBuilder> AntivirusStandardMailboxReportTemplate { get; }
        public Func<IReportBuilder> AntivirusStandardTransportReportTemplate { get; }
        public Func<IReportBuilder> AntivirusDetailedMailboxReportTemplate { get; }
        public Func<IReportBuilder> AntivirusDetailedTransportReportTemplate { get; }

        public Func<ReportGenerationTaskFactory> ReportGenerationTaskFactory { get; }
        public Func<IAggregatedStatisticsFetcher> AggregatedStatisticsFetcher { get; }
        public Func<ReportGenerationTasksSchedulesProvider> ReportGenerationTasksSchedulesProvider { get; }
        public Func<ReportGenerationTaskArguments> ReportGenerationTaskArguments { get; }
        public StatisticsComponentContainer StatisticsComponentContainer { get; }

        /// <summary>
        /// Antispam reports use the cluster-agnostic transformer parameters, whereas antivirus
        /// reports use the cluster-aware ones.
        /// </summary>
        private IReportBuilder CreateAntispamReportBuilder(ReportDetalization detalization)
        {
            var transformer = CreateAntispamReportTransformer(detalization, _watchdogContainer.ClusterAgnosticModelBasedReportTransformerParameters());
            var arguments = CreateAntispamReportTemplateArguments(transformer);
            return new ReportBuilder(arguments);
        }

        private IReportTransformer CreateAntispamReportTransformer(ReportDetalization detalization, ModelBasedReportTransformerParameters reportTransformerParameters)
        {
            // Standard selects AntispamStandardReport.xsl and the standard transformer; any other
            // detalization falls to the detailed file and transformer.
            var reportFilename = detalization == ReportDetalization.Standard ? "AntispamStandardReport.xsl" : "AntispamDetailedReport.xsl";
            string reportPath = _watchdogContainer.CommonContainer.InstallationPathResolver().Resolve(reportFilename);

            return detalization == ReportDetalization.Standard
                   ? (IReportTransformer)new AntispamStandardReportTransformer(reportPath, reportTransformerParameters)
                   : new AntispamDetailedReportTransformer(reportPath, reportTransformerParameters);
        }

        /// <summary>
        /// Pairs the antispam schema from the statistics schema registry with ReportType.Antispam
        /// and the shared culture, clock, area descriptors and fetcher.
        /// </summary>
        private ReportBuilderArguments CreateAntispamReportTemplateArguments(IReportTransformer transformer)
        {
            return new ReportBuilderArguments(
                    StatisticsComponentContainer.RenviliaStatisticsSchemaRegistry().AntispamStatisticsSchema,
                    transformer,
                    ReportType.Antispam,
                    _watchdogContainer.CommonContainer.RegionalSettingsCulture(),
                    _watchdogContainer.CommonContainer.CurrentTimeProvider(),
                    _watchdogContainer.ReportAreaDescriptorProvider(),
                    AggregatedStatisticsFetcher());
        }

        /// <summary>
        /// Chooses stylesheet and transformer by detalization and report type by source; for
        /// example Transport with Detailed gives AntivirusDetailedReport.xsl, an
        /// AntivirusDetailedReportTransformer with keepAggregatedAntivirusStatistics true, and
        /// ReportType.Transport.
        /// </summary>
        private IReportBuilder CreateAntivirusReportBuilder(AntivirusStatisticsElementSource source, ReportDetalization reportDetalization)
        {
            var reportFilename = reportDetalization == ReportDetalization.Standard
                                 ? "AntivirusStandardReport.xsl" 
                                 : "AntivirusDetailedReport.xsl";
            var reportPath = _watchdogContainer.CommonContainer.InstallationPathResolver().Resolve(reportFilename);

            // Aggregated antivirus statistics are kept only for the detailed transport report; the
            // detailed mailbox report gets false.
            var transformer = reportDetalization ==  ReportDetalization.Standard
                              ? (IReportTransformer) new AntivirusStandardReportTransformer(
                                   _watchdogContainer.CommonContainer.InstallationPathResolver().Resolve(reportPath), 
                                   _watchdogContainer.ClusterAwareModelBasedReportTransformerParameters(), 
                                   source)
                              : new AntivirusDetailedReportTransformer(
                                    reportPath, 
                                    _watchdogContainer.ClusterAwareModelBasedReportTransformerParameters(), 
                                    source, 
                                    keepAggregatedAntivirusStatistics: source == AntivirusStatisticsElementSource.Transport);

            // Transport maps to ReportType.Transport; every other source maps to
            // ReportType.Mailbox.
            var reportType = source == AntivirusStatisticsElementSource.Transport ? ReportType.Transport : ReportType.Mailbox;

            // All four antivirus builders share the antivirus schema and differ only in
            // transformer and report type.
            var arguments = new ReportBuilderArguments(
                StatisticsComponentContainer.RenviliaStatisticsSchemaRegistry().AntivirusStatisticsSchema,
                transformer,
                reportType,
                _watchdogContainer.CommonContainer.RegionalSettingsCulture(),
                _watchdogContainer.CommonContainer.CurrentTimeProvider(),
                _watchdogContainer.ReportAreaDescriptorProvider(),
                AggregatedStatisticsFetcher());
            return new ReportBuilder(arguments);
        }                                
    }
}
