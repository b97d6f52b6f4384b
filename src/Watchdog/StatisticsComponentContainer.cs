/*
 * Wires the statistics pipeline for one named component: saver, queued job factory, data sink,
 * schema converter, component data sink, schema registry, cleaner and loaders, plus the report
 * loggers. Most singletons are registered through a NamedLiteContainerContentManager created with
 * componentName. The saver, cleaner, loader and server report loader use the inherited
 * RegisterSingleton instead. Every public property is a factory delegate assigned only in the
 * constructor. The connection factory is invoked separately by the saver, cleaner and loader
 * lambdas.
 */
using System;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Threading;
using Enterprise.Logging;
using Enterprise.Logging.ComponentLogging;
using Enterprise.Statistics;
using Enterprise.Statistics.Core;
using Enterprise.Statistics.DataAccessLayer;
using Enterprise.Statistics.Schema;
using Statistics.Automation;
using Statistics.Schema;

namespace Renvilia.Containers.Watchdog
{
    public sealed class StatisticsComponentContainer : Enterprise.Common.LiteContainer.LiteContainerBase
    {
        public StatisticsComponentContainer(Enterprise.Common.LiteContainer.ILiteContainerContentManager container, string componentName, WatchdogContainer watchdogContainer, Func<Enterprise.Common.DatabaseAccess.IDatabaseConnectionFactory> connectionFactory)
            : base(container)
        {
            {
                // Registrations made through this wrapper carry componentName; those made with the
                // inherited RegisterSingleton go to the container passed to the base constructor.
                Enterprise.Common.LiteContainer.NamedLiteContainerContentManager namedContainer = new Enterprise.Common.LiteContainer.NamedLiteContainerContentManager(container, componentName);

                // connectionFactory() runs when this singleton's lambda runs, not when the
                // constructor runs.
                var statisticsDataSaver = RegisterSingleton(() =>
                    new StatisticsDataSaver(connectionFactory()));
                // The queued job factory is built over the watchdog's general executer and feeds
                // the data sink.
                var queuedJobExecutionFactory = namedContainer.RegisterSingleton(() =>
                    new QueuedJobExecuterFactory(watchdogContainer.GeneralExecuter()));
                var reactiveStatisticsLogger = namedContainer
                    .RegisterSingleton<IComponentIdAwareComponentLogger<StatisticsLoggerEvents>>(
                        () => watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<StatisticsLoggerEvents>("Reports"));
                // The data sink combines the saver, the current time provider, the queued job
                // factory, the scheduler delayed executer, a "Reports" reactive logger and the
                // support information logger.
                var statisticsDataSink = namedContainer.RegisterSingleton(() =>
                    new StatisticsDataSink(
                        statisticsDataSaver(),
                        watchdogContainer.CommonContainer.CurrentTimeProvider(),
                        queuedJobExecutionFactory(),
                        watchdogContainer.SchedulerDelayedJobExecuter(),
                        reactiveStatisticsLogger(),
                        watchdogContainer.SupportInformationLogger()));
                var statisticsSchemaConverter = namedContainer.RegisterSingleton(
                    () =>
                        new StatisticsSchemaConverter());
                // The component data sink wraps the data sink with the schema converter and the
                // verbose kernel logger.
                var statisticsComponentDataSink = namedContainer.RegisterSingleton(
                    () =>
                        new StatisticsComponentDataSink(
                            statisticsDataSink(),
                            statisticsSchemaConverter(),
                            watchdogContainer.VerboseKernelLogger()));
                // The registry shares the converter singleton used by the component data sink.
                RenviliaStatisticsSchemaRegistry = namedContainer.RegisterSingleton<IRenviliaStatisticsSchemaRegistry>(
                    () =>
                        new RenviliaStatisticsSchemaRegistry(statisticsSchemaConverter()));

                // These wrappers return the existing singletons typed as interfaces;
                // StatisticsFlusher returns the same StatisticsDataSink that receives the data.
                StatisticsComponentDataSink = () =>
                    statisticsComponentDataSink();

                StatisticsFlusher = () =>
                    statisticsDataSink();

                // The cleaner reads RenviliaStatisticsSchemaRegistry, so that property must be
                // assigned before the cleaner's lambda runs; it and the loader each get their own
                // connectionFactory() result.
                StatisticsCleaner = RegisterSingleton<IStatisticsDataCleaner>(
                    () =>
                    new StatisticsDataCleaner(
                    RenviliaStatisticsSchemaRegistry(),
                    connectionFactory()));
                StatisticsLoader = RegisterSingleton<IStatisticsDataLoader>(
                    () =>
                    new StatisticsDataLoader(
                    connectionFactory()));
                // Reuses the loader singleton and adds the server FQDN.
                ServerReportStatisticsDataLoader = RegisterSingleton<IServerReportStatisticsDataLoader>(
                    () =>
                    new ServerReportStatisticsDataLoader(
                        StatisticsLoader(),
                        watchdogContainer.ServerFqdn()));

                // Two report loggers share the "Reports" component name: one over the watchdog
                // logger and event registry, and a reactive object logger.
                ReportLogger = namedContainer.RegisterSingleton<IComponentLogger<ReportLoggingEvents>>(() => new ComponentLogger<ReportLoggingEvents>(watchdogContainer.WatchdogLoggingContainer.Logger(), watchdogContainer.EventRegistry(), "Reports"));
                ReportObjectLogger = namedContainer.RegisterSingleton(() => watchdogContainer.ReactiveTestsDefaultContainer.CreateObjectLogger<ReportLoggingEvents>("Reports"));
            }
        }

        public Func<Enterprise.Statistics.Schema.IStatisticsComponentDataSink> StatisticsComponentDataSink
        {
            get;
            private set;
        }

        public Func<IStatisticsFlusher> StatisticsFlusher
        {
            get;
            private set;
        }

        public Func<IStatisticsDataCleaner> StatisticsCleaner
        {
            get;
            private set;
        }

        /// <summary>
        /// Get-only, so it can be assigned only in the constructor.
        /// </summary>
        public Func<IStatisticsDataLoader> StatisticsLoader
        {
            get;
        }

        public Func<IServerReportStatisticsDataLoader> ServerReportStatisticsDataLoader
        {
            get;
            private set;
        }

        public Func<IRenviliaStatisticsSchemaRegistry> RenviliaStatisticsSchemaRegistry
        {
            get;
        }

        public Func<IReactiveEventPublisher<ReportLoggingEvents>> ReportObjectLogger
        {
            get;
            private set;
        }

        public Func<IComponentLogger<ReportLoggingEvents>> ReportLogger
        {
            get;
        }
    }
}
