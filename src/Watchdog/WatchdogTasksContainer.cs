/*
 * Registers the watchdog's background tasks and builds the scheduler that runs them. Tasks are
 * stored by id in two dictionaries: static descriptors that carry their own next-time calculator,
 * and descriptors that carry their own schedule provider. The scheduler aggregates a provider
 * built from the static descriptors, the antispam, antivirus and report schedule providers, and
 * each non-static descriptor's provider; StaticTaskFactoryForDescriptors receives both
 * dictionaries. Because the dictionaries are enumerated only when the scheduler's lambda runs,
 * tasks must be registered before that happens to be scheduled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Scheduling;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging;
using Enterprise.Common.Scheduling;
using Enterprise.Common.Scheduling.LocalTimedScheduling;
using Enterprise.Common.Scheduling.NextTimeCalculators;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Scheduling;
using Enterprise.Scheduling.Managing.TaskFactories;
using Updater.BusinessRules.SecurityForExchange.BasesDistribution;
using Watchdog.Implementation.Scheduling;
using Enterprise.Scheduling.Configuration;

namespace Renvilia.Containers.Watchdog
{
    public sealed class WatchdogTasksContainer : LiteContainerBase
    {
        /// <summary>
        /// Keyed by task id; registering the same id twice throws ArgumentException from
        /// Dictionary.Add.
        /// </summary>
        private readonly Dictionary<string, Func<StaticScheduledTaskDescriptor>> _staticTaskDescriptors = new Dictionary<string, Func<StaticScheduledTaskDescriptor>>();
        private readonly Dictionary<string, Func<ScheduledTaskDescriptor>> _taskDescriptors = new Dictionary<string, Func<ScheduledTaskDescriptor>>();
        private readonly Func<BasesDistributionUpdaterScheduleProvider> _basesDistributionUpdaterScheduleProvider;
        private readonly WatchdogContainer _watchdogContainer;

        public WatchdogTasksContainer(ILiteContainerContentManager container,
                                      IEagerObjectsInitializer eagerObjectsInitializer,
                                      WatchdogContainer watchdogContainer)
            : base(container)
        {
            _watchdogContainer = watchdogContainer;
            // Registered with the persistence manager so BasesDistributionSettings is persisted;
            // its UpdaterId is the same string as the task id registered for it below.
            _basesDistributionUpdaterScheduleProvider = watchdogContainer.RegisterSingletonWithPersistenceManager<BasesDistributionUpdaterScheduleProvider, BasesDistributionUpdaterScheduleProvider>(
                () => _basesDistributionUpdaterScheduleProvider,
                () => new BasesDistributionUpdaterScheduleProvider(watchdogContainer.CommonContainer.CurrentTimeProvider()) { UpdaterId = "updateRetranslationMirror" },
                (configurer, item) => configurer.AddPersistedProperty(() => item.BasesDistributionSettings));

            // The provider array and the Concat are evaluated when this lambda runs, invoking
            // every descriptor factory in _taskDescriptors at that moment; descriptors added
            // afterwards are not part of the aggregate.
            var scheduleProviderDrivenScheduler = Container.RegisterSingleton(
               () => new ScheduleProviderDrivenScheduler(
                   watchdogContainer.TaskManager(),
                   watchdogContainer.CommonContainer.CurrentTimeProvider(),
                   watchdogContainer.SchedulerDelayedJobExecuter(),
                   new ScheduleProviderAggregator(
                       new IScheduleProvider[]
                       {
                           GetInvariantSchedules(),
                           watchdogContainer.AntispamFeatureContainer.AntispamScheduleProvider(),
                           watchdogContainer.AntivirusFeatureContainer.AntivirusUpdaterScheduleProvider(),
                           watchdogContainer.AntivirusFeatureContainer.AntivirusBackgroundScanningScheduleProvider(),
                           watchdogContainer.WatchdogStatisticsContainer.ReportGenerationTasksSchedulesProvider()
                       }
                       .Concat(_taskDescriptors.Select(task => task.Value().ScheduleProvider))
                       .ToArray())));

            // Handing the scheduler factory to the eager initializer gets it constructed without
            // any other component having to request it.
            eagerObjectsInitializer.Add(() => scheduleProviderDrivenScheduler());
            
            // Fires every minute; used by the backup tasks.
            var defaultNextTimeCalculator = RegisterSingleton<INextTimeCalculator>(
                () => new PeriodicalScheduleNextTimeCalculator(
                    new PeriodicalSchedule(PeriodType.Minute, 1),
                    watchdogContainer.CommonContainer.CurrentTimeProvider()));
            // Fires every hour; used by most licensing notifications.
            var periodNextTimeCalculator = RegisterSingleton<INextTimeCalculator>(
                () => new PeriodicalScheduleNextTimeCalculator(
                    new PeriodicalSchedule(PeriodType.Hour, 1),
                    watchdogContainer.CommonContainer.CurrentTimeProvider()));
            // An empty TimeSpan is 00:00, so this calculator targets midnight; only
            // licensingNotInstalled uses it.
            var dailyNextTimeCalculator = RegisterSingleton<INextTimeCalculator>(
                () => new DaysOfWeekScheduleNextTimeCalculator(
                    new DayOfWeekSchedule(new TimeSpan()),
                    watchdogContainer.CommonContainer.CurrentTimeProvider()));

            RegisterTask("backupDailyCleanups",
                () => watchdogContainer.WatchdogBackupContainer.BackupDailyCleaner(),
                defaultNextTimeCalculator);
            RegisterTask("backupAlmostFullWarningPoster",
                () => watchdogContainer.WatchdogBackupContainer.BackupAlmostFullLogger(),
                defaultNextTimeCalculator);
            RegisterTask("backupFullWarningPoster",
                () => watchdogContainer.WatchdogBackupContainer.BackupFullLogger(),
                defaultNextTimeCalculator);
            RegisterTask("licensingExpiration",
                () => watchdogContainer.LicensingNotificationContainer.LicensingExpirationTask(),
                periodNextTimeCalculator);
            RegisterTask("licensingTicketUpdateFailed",
                () => watchdogContainer.LicensingNotificationContainer.LicensingTicketUpdateFailedTask(),
                periodNextTimeCalculator);
            RegisterTask("licensingTicketExpiration",
                () => watchdogContainer.LicensingNotificationContainer.LicensingTicketExpirationTask(),
                periodNextTimeCalculator);
            RegisterTask("licensingOutdated",
                () => watchdogContainer.LicensingNotificationContainer.LicensingOutdatedTask(),
                periodNextTimeCalculator);
            RegisterTask("licensingNotInstalled",
                () => watchdogContainer.LicensingNotificationContainer.LicensingNotInstalledTask(),
                dailyNextTimeCalculator);
            // Unlike the tasks above, this one runs on the updater executer and is timed by the
            // persisted bases distribution schedule provider, so it lands in _taskDescriptors
            // rather than the static set.
            RegisterTask("updateRetranslationMirror",
                () => new ScheduledTaskDescriptor(
                    CreateTaskDescriptor(
                        () => watchdogContainer.UpdaterFacadeContainer.BasesRetranslationController(),
                        watchdogContainer.UpdaterExecuter), _basesDistributionUpdaterScheduleProvider()));

            // Receives the dictionaries themselves, so ids registered later through the public
            // RegisterTask are still visible to it.
            StaticTaskFactory = Container.RegisterSingleton<StaticTaskFactory>(
                () => new StaticTaskFactoryForDescriptors(
                    _staticTaskDescriptors,
                    _taskDescriptors));

            // The driver logger comes from the reactive tests container, created under the name
            // "watchdog".
            TaskDriverLogger = Container.RegisterSingleton<IComponentLogger<ExecutionState>>(
                () => watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<ExecutionState>("watchdog"));
        }

        public Func<StaticTaskFactory> StaticTaskFactory { get; private set; }
        public Func<IComponentLogger<ExecutionState>> TaskDriverLogger { get; private set; }

        /// <summary>
        /// Public entry point for other containers; the task gets a NeverRunNextTimeCalculator
        /// instead of a periodic one and runs on the general executer.
        /// </summary>
        public void RegisterTask(string taskId, Func<ITask> task)
        {
            RegisterTask(
                taskId,
                () => new StaticScheduledTaskDescriptor(
                    new LazyTaskDescription(task, _watchdogContainer.GeneralExecuter),
                    new NeverRunNextTimeCalculator()));
        }

        /// <summary>
        /// Same wrapping as the public overload, but the given calculator is resolved only when the
        /// descriptor factory is invoked.
        /// </summary>
        private void RegisterTask(string taskId, Func<ITask> task, Func<INextTimeCalculator> nextTimeCalculator)
        {
            RegisterTask(
                taskId,
                () => new StaticScheduledTaskDescriptor(
                    new LazyTaskDescription(task, _watchdogContainer.GeneralExecuter),
                    nextTimeCalculator()));
        }

        /// <summary>
        /// Overload resolution picks this or the next method by the descriptor type the Func
        /// returns.
        /// </summary>
        private void RegisterTask(string taskId, Func<ScheduledTaskDescriptor> task)
        {
            _taskDescriptors.Add(taskId, task);
        }

        private void RegisterTask(string taskId, Func<StaticScheduledTaskDescriptor> task)
        {
            _staticTaskDescriptors.Add(taskId, task);
        }

        private static LazyTaskDescription CreateTaskDescriptor(Func<ITask> task, Func<IJobExecuter> getJobExecuter)
        {
            return new LazyTaskDescription(task, getJobExecuter);
        }

        /// <summary>
        /// Produces one TaskSchedule per static descriptor, named by its task id and using its
        /// calculator; each descriptor factory is invoked here, so it runs when the scheduler
        /// lambda calls this.
        /// </summary>
        private ScheduleProvider GetInvariantSchedules()
        {
            return new ScheduleProvider(_watchdogContainer.CommonContainer.CurrentTimeProvider(), _staticTaskDescriptors.Select(item => new TaskSchedule(item.Value().NextTimeCalculator, item.Key)).ToArray());
        }
    }
}
