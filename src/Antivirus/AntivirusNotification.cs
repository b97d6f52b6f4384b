/*
 * Builds the antivirus updating and notification objects on top of the watchdog container and the
 * common updater container. The constructor creates a bases-outdated notification container, a
 * task factory that maps two task names to lazy task descriptions with their executers, and an
 * updater schedule provider registered with the watchdog's persistence manager. It then adds
 * entries to the eager initializer so that the status notifier, the schedule provider and the
 * monitoring daemon are created during eager initialization rather than on first use.
 */
using System;
using System.Collections.Generic;
using Enterprise.Common;
using Enterprise.Common.Scheduling;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Scheduling;
using Enterprise.Scheduling.Managing.TaskFactories;
using Enterprise.Updater.Tasks;
using Enterprise.Updater.Tasks.AntiVirus;
using Updater.BusinessRules.SecurityForExchange.Antivirus;
using Renvilia.Containers.Watchdog;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.LiteContainer.Persistence;
using Enterprise.Configuration.Subsets;

namespace Renvilia.Containers.Antivirus
{
    using Enterprise.Updater.Tasks.Localization.InitializationPersistence;
    using Configuration.SecurityForExchange;
    using Configuration.SecurityForExchange.Configuration;

    /// <summary>
    /// Содержит объекты, имеющие отношение к функционалу антивируса, не включенные в <see cref="AntivirusFeatureContainer"/>.
    /// </summary>
    public sealed class AntivirusNotification : LiteContainerBase
    {
        private readonly BasesOutdatedNotificationContainer _basesOutdatedNotificationContainer;

        public AntivirusNotification(ILiteContainerContentManager container,
                              IEagerObjectsInitializer eagerObjectsInitializer,
                              WatchdogContainer watchdogContainer,
                              IAntivirusCommonUpdaterContainer antivirusCommonUpdaterContainer,
                              Func<ITask> antivirusBackgroundScanningTask) : base(container)
        {
            _basesOutdatedNotificationContainer = BasesOutdatedNotificationContainer.
                CreateAntivirusBasesOutdatedNotificationContainer(container, watchdogContainer);
            // The field is assigned on the line above, so this lambda can read it whenever the
            // eager initializer runs.
            eagerObjectsInitializer.Add(() => _basesOutdatedNotificationContainer.BasesStatusNotifier());
            // These lambdas defer the watchdog lookups until a task description or the schedule
            // provider actually needs them.
            Func<ICurrentTimeProvider> currentTimeProvider = () => watchdogContainer.CommonContainer.CurrentTimeProvider();
            Func<IJobExecuter> updaterExecuter = () => watchdogContainer.UpdaterExecuter();
            Func<IJobExecuter> generalExecuter = () => watchdogContainer.GeneralExecuter();

            Func<BasesStatusMonitoringDaemon> basesStatusMonitoringDaemon = RegisterSingleton(() => new BasesStatusMonitoringDaemon());
            // Updating runs on the updater executer and background scanning on the general
            // executer; the name "antivirusUpdating" must match the UpdaterId set below.
            AntivirusTaskFactory = RegisterSingleton(() => new StaticTaskFactory(new[]
			{ 
                new KeyValuePair<string, TaskDescription>("antivirusUpdating", new LazyTaskDescription(antivirusCommonUpdaterContainer.BasesUpdater, updaterExecuter)),
                new KeyValuePair<string, TaskDescription>("backgroundScanning", new LazyTaskDescription(antivirusBackgroundScanningTask, generalExecuter)) }));

            // The first lambda refers back to this same property, which is assigned by this call,
            // so it works only when invoked after the assignment completes. The configurer
            // persists AntivirusUpdaterTaskSubset, passing false as its second argument.
            AntivirusUpdaterScheduleProviderImplementation = watchdogContainer.RegisterSingletonWithPersistenceManager(
                () => AntivirusUpdaterScheduleProviderImplementation,
			    () => new AntivirusUpdaterScheduleProvider(currentTimeProvider())
			    {
                    UpdaterId = "antivirusUpdating"
			    },
			    (configurer, item) =>
			    {
                    configurer.AddPersistedProperty(() => item.AntivirusUpdaterTaskSubset, false);
			    }
            );
            // Calling the factories here forces creation; the monitoring daemon is referenced
            // nowhere else in this class, so this is the only place it gets created.
            eagerObjectsInitializer.Add(() =>
                {
                    AntivirusUpdaterScheduleProviderImplementation();
                    basesStatusMonitoringDaemon();
                });
        }

        public Func<StaticTaskFactory> AntivirusTaskFactory { get; private set; }
        public Func<IScheduleProvider> AntivirusUpdaterScheduleProviderImplementation { get; private set; }
    }
}
