/*
 * Builds a notifier that reports when one product's bases are outdated and when they are updated
 * again, for either antivirus or antispam bases, and registers it in the watchdog container as a
 * singleton with a persistence manager. The constructor is private, so instances come only from
 * the two static factories. Each factory passes its own pair of KSC event settings factories, the
 * pair of notification events and a component name for the logger. Once the notifier is built, the
 * persistence callback links its email settings and notification list subsets to persistence.
 */
using System;
using Enterprise.Common.Mailing;
using Enterprise.Common.Updater;
using Enterprise.Configuration;
using Enterprise.Ksc.Integration.Interfaces;
using Updater.BusinessRules.SecurityForExchange.Tasks;

namespace Renvilia.Containers.Watchdog
{
    public sealed class BasesOutdatedNotificationContainer : Enterprise.Common.LiteContainer.LiteContainerBase
    {
        #region Constructor

        /// <summary>
        /// The two settings delegates are invoked inside the registration lambda, so the KSC event
        /// settings are created only when the container runs that lambda to build the notifier.
        /// </summary>
        private BasesOutdatedNotificationContainer(Enterprise.Common.LiteContainer.ILiteContainerContentManager container,
            WatchdogContainer watchdogContainer,
            Func<KscEventSettings> basesOutdatedKscEventSettings,
            Func<KscEventSettings> basesUpToDateKscEventSettings,
            Common.Notifications.NotificationEvents basesOutdatedEvent,
            Common.Notifications.NotificationEvents basesUpdatedEvent,
            string component)
            : base(container)
        {
            // The notifier gets the raw email sender, a reactive component logger named after the
            // component, the event log and the KSC events notifier;
            // ConfigureNotifierPersistenceObserver then receives the built instance.
            BasesStatusNotifier = watchdogContainer.RegisterSingletonWithPersistenceManager(() => new BasesStatusNotifier(
                new BasesStatusNotifierParameters(
                    watchdogContainer.WatchdogLoggingContainer.RawEmailSender(),
                    watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<Common.Notifications.NotificationEvents>(component),
                    basesOutdatedEvent,
                    basesUpdatedEvent,
                    watchdogContainer.EventLog(),
                    watchdogContainer.KscIntegrationContainer.EventsNotifier(),
                    basesOutdatedKscEventSettings(),
                    basesUpToDateKscEventSettings(),
                    1000,
                    1008)),
                ConfigureNotifierPersistenceObserver);
        }

        #endregion

        #region Public API

        /// <summary>
        /// Delegate returned by the registration; callers invoke it to get the shared notifier
        /// rather than keeping their own instance.
        /// </summary>
        public Func<IBasesStatusNotifier> BasesStatusNotifier { get; private set; }

        /// <summary>
        /// Antivirus variant that uses the AV bases expired and updated KSC settings, the
        /// AvBasesOutdated and AvBasesUpdated events, and the "Antivirus" logger component.
        /// </summary>
        public static BasesOutdatedNotificationContainer CreateAntivirusBasesOutdatedNotificationContainer(Enterprise.Common.LiteContainer.ILiteContainerContentManager container,
            WatchdogContainer watchdogContainer)
        {
            return new BasesOutdatedNotificationContainer(container,
                watchdogContainer,
                () => watchdogContainer.KscIntegrationContainer.EventsNotifier().KscEventSettingsFactory.CreateAvBasesExpiredEventSettings(),
                () => watchdogContainer.KscIntegrationContainer.EventsNotifier().KscEventSettingsFactory.CreateAvBasesUpdatedEventSettings(),
                Common.Notifications.NotificationEvents.AvBasesOutdated,
                Common.Notifications.NotificationEvents.AvBasesUpdated,
                "Antivirus");
        }

        /// <summary>
        /// Antispam counterpart, differing only in its settings factory methods, the
        /// AsBasesOutdated and AsBasesUpdated events and the "Antispam" component name.
        /// </summary>
        public static BasesOutdatedNotificationContainer CreateAntispamBasesOutdatedNotificationContainer(Enterprise.Common.LiteContainer.ILiteContainerContentManager container,
            WatchdogContainer watchdogContainer)
        {
            return new BasesOutdatedNotificationContainer(container,
                watchdogContainer,
                () => watchdogContainer.KscIntegrationContainer.EventsNotifier().KscEventSettingsFactory.CreateAsBasesOutdatedEventSettings(),
                () => watchdogContainer.KscIntegrationContainer.EventsNotifier().KscEventSettingsFactory.CreateAsBasesUpdatedEventSettings(),
                Common.Notifications.NotificationEvents.AsBasesOutdated,
                Common.Notifications.NotificationEvents.AsBasesUpdated,
                "Antispam");
        }

        #endregion

        #region Persistence

        /// <summary>
        /// Adds the notifier's EmailSendingSettingsSubset and NotificationListSubset as persisted
        /// properties, chained on one configurator, each with the same false flag.
        /// </summary>
        private void ConfigureNotifierPersistenceObserver(Enterprise.Configuration.IInitializedPersistenceManagerConfigurator configurator, BasesStatusNotifier notifier)
        {
            configurator.AddPersistedProperty(() => notifier.EmailSendingSettingsSubset, false)
                .AddPersistedProperty(() => notifier.NotificationListSubset, false);
        }

        #endregion
    }
}
