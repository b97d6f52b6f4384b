/*
 * Wires up the licensing notifications in a lite container. A single notifier factory builder
 * feeds six notifier factories, and each factory is wrapped in a LicensingNotifier. Five of those
 * notifiers go into notification tasks, and the sixth, for blacklisted licenses, is exposed
 * directly. The constructor only hands lambdas to the registration calls, and each object is built
 * when its lambda runs. Most notifiers and tasks are registered through the watchdog container's
 * persistence-manager registration, which also names the properties to persist. The public Func
 * properties are the outputs, and each is assigned once in the constructor.
 */
using System;
using Common.Licensing;
using Common.Notifications;
using Configuration.SecurityForExchange;
using Configuration.SecurityForExchange.Notifications;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Common.Localizing.Http.Convenience;
using Enterprise.Common.Logging;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Mailing;
using Enterprise.Common.Utilities;
using Enterprise.Configuration;
using Enterprise.Notifications;
using Enterprise.Notifications.Transformation;
using Renvilia.Containers.Watchdog;
using Resources.Strings;

namespace Renvilia.Containers.Licensing
{
    public class LicensingNotificationContainer : LiteContainerBase
    {
        /// <summary>
        /// Holds the subsystem name used as a log string. The same "Licensing" literal is also
        /// written out directly for UserChangedLicensingEventLogger at the end of the constructor,
        /// so changing one does not change the other.
        /// </summary>
        public static class SubsystemNameLogStringLiterals
        {
            public const string Licensing = "Licensing";
        }

        /// <summary>
        /// licensingSubsystemTypeName is a Func that is invoked only inside the template builder's
        /// factory. licensingLoggingComponentName is the component name given to the notifications
        /// logger.
        /// </summary>
        public LicensingNotificationContainer(ILiteContainerContentManager container, WatchdogContainer watchdogContainer, Func<String> licensingSubsystemTypeName, String licensingLoggingComponentName)
            : base(container)
        {
            // These locals defer each watchdog lookup: a watchdog accessor is read only when a
            // registration lambda invokes the local, not while this constructor runs. Each local
            // must be declared above the lambdas that capture it.
            Func<IResourceProvider> resourceProvider = () => watchdogContainer.CommonContainer.ResourceProvider();
            Func<ITemplateTransformer> templateTransformer = () => watchdogContainer.TemplateTransformer();
            Func<IEventLogLogger> eventLog = () => watchdogContainer.EventLog();
            Func<ITemplatedEmailFactory> templatedEmailFactory = () => watchdogContainer.TemplatedEmailFactory();
            Func<IEmailSender> emailSender = () => watchdogContainer.WatchdogLoggingContainer.RawEmailSender();

            // This assigns the backing field of the get-only property. The task lambdas call the
            // property rather than a local, so a derived class that overrides
            // LicensingStatusProvider decides which provider the tasks receive.
            LicensingStatusProvider = () => watchdogContainer.BaseLicensingContainer.LicensingStatusProvider();

            // The logger is registered on the passed-in content manager with the interface as the
            // explicit type argument, and it is named by licensingLoggingComponentName.
            Func<IComponentIdAwareComponentLogger<NotificationEvents>> notificationsLogger = 
                container.RegisterSingleton<IComponentIdAwareComponentLogger<NotificationEvents>>(
                    () => watchdogContainer.ReactiveTestsDefaultContainer.CreateReactiveTestsComponentLogger<NotificationEvents>(
                        licensingLoggingComponentName));
            // The subsystem type name is fetched through its Func only when this builder is
            // created, not when the container is constructed.
            Func<NotificationTemplateBuilder> notificationTemplateBuilder = container.RegisterSingleton(
                () => new NotificationTemplateBuilder(
                    resourceProvider(),
                    licensingSubsystemTypeName()
                    )
                );

            // One builder gathers the dependencies that the notifiers share: resources, server
            // name, templates, event log, email factory and sender, loggers and the integration
            // events notifier. All six notifier factories below are created through it, so a
            // dependency needed by every licensing notification belongs here.
            Func<LicensingNotifierFactoryBuilder> licensingNotifierFactoryBuilder = container.RegisterSingleton(
                () => new LicensingNotifierFactoryBuilder(
                    resourceProvider(),
                    ServerNameProvider.ServerName,
                    notificationTemplateBuilder(),
                    templateTransformer(),
                    eventLog(),
                    templatedEmailFactory(),
                    emailSender(),
                    notificationsLogger(),
                    watchdogContainer.SupportInformationLogger.Invoke(),
                    watchdogContainer.KscIntegrationContainer.EventsNotifier.Invoke()
                    )
                );

            // The notifier factories are registered through the base-class RegisterSingleton,
            // while the builder, template builder and logger above go straight to the passed-in
            // content manager.
            Func<NotifierFactory> licensingExpirationNotifierFactory = RegisterSingleton(
                () => licensingNotifierFactoryBuilder().CreateLicenseExpirationNotifierFactory()
                );

            // Each notifier is built from its own factory. The configurator lists
            // EmailSendingSettingsSubset and NotificationListSubset for persistence, and every
            // LicensingNotifier in this constructor lists those same two properties.
            Func<LicensingNotifier> licensingExpirationNotifier = watchdogContainer.RegisterSingletonWithPersistenceManager(
                () => new LicensingNotifier(
                    licensingExpirationNotifierFactory()
                    ),
                (configurator, notifier) => configurator
                    .AddPersistedProperty(() => notifier.EmailSendingSettingsSubset)
                    .AddPersistedProperty(() => notifier.NotificationListSubset)
            );

            // The configurator receives the task typed as ILicensingNotificationTask, so it casts
            // to LicensingExpirationTask to reach NotificationsSubset. The cast holds because the
            // factory beside it builds that class; changing the factory to another class without
            // changing the cast makes it throw InvalidCastException.
            LicensingExpirationTask = watchdogContainer.RegisterSingletonWithPersistenceManager<ILicensingNotificationTask>(
                () => new LicensingExpirationTask(
                    licensingExpirationNotifier(),
                    LicensingStatusProvider(),
                    resourceProvider()
                ),
                (configurator, task) => configurator.AddPersistedProperty(() => ((LicensingExpirationTask)task).NotificationsSubset)
                );

            Func<NotifierFactory> licensingOutdatedNotifierFactory = RegisterSingleton(
                () => licensingNotifierFactoryBuilder().CreateLicenseOutdatedNotifierFactory()
                );

            Func<LicensingNotifier> licensingOutdatedNotifier = watchdogContainer.RegisterSingletonWithPersistenceManager(
                () => new LicensingNotifier(
                    licensingOutdatedNotifierFactory()
                    ),
                (configurator, notifier) => configurator
                    .AddPersistedProperty(() => notifier.EmailSendingSettingsSubset)
                    .AddPersistedProperty(() => notifier.NotificationListSubset)
                );

            // The outdated task uses plain RegisterSingleton, so none of the task's own properties
            // are listed for persistence; only its notifier's two subsets are.
            LicensingOutdatedTask = RegisterSingleton<ILicensingNotificationTask>(
                () => new LicensingOutdatedTask(
                    licensingOutdatedNotifier(),
                    LicensingStatusProvider(),
                    resourceProvider()
                ));

            Func<NotifierFactory> licensingTicketUpdateFailedNotifierFactory = RegisterSingleton(
                () => licensingNotifierFactoryBuilder().CreateLicensingTicketUpdateFailedFactory()
                );

            Func<LicensingNotifier> licensingTicketUpdateFailedTaskNotifier = watchdogContainer.RegisterSingletonWithPersistenceManager(
                () => new LicensingNotifier(
                    licensingTicketUpdateFailedNotifierFactory()
                    ),
                (configurator, notifier) => configurator
                    .AddPersistedProperty(() => notifier.EmailSendingSettingsSubset)
                    .AddPersistedProperty(() => notifier.NotificationListSubset)
                );

            // Besides NotificationsSubset, this task persists ActivationTicketRefreshStatus, and
            // the ticket expiration task below does the same. Each cast matches the class built by
            // the factory in the same call.
            LicensingTicketUpdateFailedTask = watchdogContainer.RegisterSingletonWithPersistenceManager<ILicensingNotificationTask>(
                () => new LicensingTicketUpdateFailedTask(
                    licensingTicketUpdateFailedTaskNotifier(),
                    LicensingStatusProvider(),
                    resourceProvider()
                ),
                (configurator, task) => configurator
                    .AddPersistedProperty(() => ((LicensingTicketUpdateFailedTask)task).NotificationsSubset)
                    .AddPersistedProperty(() => ((LicensingTicketUpdateFailedTask)task).ActivationTicketRefreshStatus)
                );

            Func<NotifierFactory> licensingTicketExpirationNotifierFactory = RegisterSingleton(
                () => licensingNotifierFactoryBuilder().CreateLicensingTicketExpirationFactory()
                );
            Func<LicensingNotifier> licensingTicketExpirationTaskNotifier = watchdogContainer.RegisterSingletonWithPersistenceManager(
                () => new LicensingNotifier(
                    licensingTicketExpirationNotifierFactory()
                    ),
                (configurator, notifier) => configurator
                    .AddPersistedProperty(() => notifier.EmailSendingSettingsSubset)
                    .AddPersistedProperty(() => notifier.NotificationListSubset)
                );

            // This is the only task that also takes the current-time provider and a logger. The
            // kernel logger is cast explicitly to IComponentLogger, which throws
            // InvalidCastException if the returned object does not implement that interface.
            LicensingTicketExpirationTask = watchdogContainer.RegisterSingletonWithPersistenceManager<ILicensingNotificationTask>(
                () => new LicensingTicketExpirationTask(
                    licensingTicketExpirationTaskNotifier(),
                    LicensingStatusProvider(),
                    watchdogContainer.CommonContainer.CurrentTimeProvider.Invoke(),
                    resourceProvider()
                    , (IComponentLogger)watchdogContainer.KernelLogger()
                ),
                (configurator, task) => configurator
                    .AddPersistedProperty(() => ((LicensingTicketExpirationTask)task).NotificationsSubset)
                    .AddPersistedProperty(() => ((LicensingTicketExpirationTask)task).ActivationTicketRefreshStatus)
                );

            Func<NotifierFactory> licensingNotInstalledNotifierFactory = RegisterSingleton(
                () => licensingNotifierFactoryBuilder().CreateLicenseNotInstalledNotifierFactory()
                );

            Func<LicensingNotifier> licensingNotInstalledNotifier = watchdogContainer.RegisterSingletonWithPersistenceManager(
                () => new LicensingNotifier(
                    licensingNotInstalledNotifierFactory()
                    ),
                (configurator, notifier) => configurator
                    .AddPersistedProperty(() => notifier.EmailSendingSettingsSubset)
                    .AddPersistedProperty(() => notifier.NotificationListSubset)
                );

            // Like the outdated task, the not-installed task uses plain RegisterSingleton and
            // persists nothing of its own.
            LicensingNotInstalledTask = RegisterSingleton<ILicensingNotificationTask>(
                () => new LicenseNotInstalledNotificationTask(
                    licensingNotInstalledNotifier(),
                    LicensingStatusProvider(),
                    resourceProvider()
                ));

            Func<NotifierFactory> licensingBlacklistedNotifierFactory = RegisterSingleton(
                () => licensingNotifierFactoryBuilder().CreateLicenseBlacklistedNotifierFactory()
                );

            // This notifier is exposed as INotifier instead of being wrapped in a task. The
            // configurator therefore receives an INotifier and must cast it to LicensingNotifier
            // to reach the two persisted subsets.
            LicensingBlacklistedNotifier = watchdogContainer.RegisterSingletonWithPersistenceManager<INotifier>(
                () => new LicensingNotifier(
                    licensingBlacklistedNotifierFactory()
                    ),
                (configurator, notifier) => configurator
                    .AddPersistedProperty(() => ((LicensingNotifier)notifier).EmailSendingSettingsSubset)
                    .AddPersistedProperty(() => ((LicensingNotifier)notifier).NotificationListSubset)
                );

            // This reads the resource provider and the event log through the watchdog container
            // directly rather than through the locals above, but it reaches the same watchdog
            // accessors.
            UserChangedLicensingEventLogger = RegisterSingleton(
                () => new UserChangedLicensingEventLogger(
                    "Licensing",
                    watchdogContainer.CommonContainer.ResourceProvider.Invoke(),
                    watchdogContainer.EventLog.Invoke(),watchdogContainer.KscIntegrationContainer.EventsNotifier.Invoke())
                );
        }
        

        /// <summary>
        /// These accessors are assigned only in the constructor. The private setters let only this
        /// class reassign them.
        /// </summary>
        public Func<INotifier> LicensingBlacklistedNotifier { get; private set; }
        public Func<ILicensingNotificationTask> LicensingNotInstalledTask { get; private set; }
        public Func<ILicensingNotificationTask> LicensingOutdatedTask { get; private set; }
        public Func<ILicensingNotificationTask> LicensingExpirationTask { get; private set; }
        public Func<ILicensingNotificationTask> LicensingTicketUpdateFailedTask { get; private set; }
        public Func<ILicensingNotificationTask> LicensingTicketExpirationTask { get; private set; }
        public Func<UserChangedLicensingEventLogger> UserChangedLicensingEventLogger { get; }
        /// <summary>
        /// The property is protected and virtual so that a subclass can supply the status provider
        /// that all five tasks use.
        /// </summary>
        protected virtual Func<ILicensingStatusProvider> LicensingStatusProvider { get; }
    }
}
