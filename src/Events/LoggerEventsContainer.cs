/*
 * Builds a catalogue of logging events for seventeen named subsystems and registers it as a
 * singleton with the lite container passed to the constructor. The constructor gives the container
 * a lambda that maps each subsystem name to a SubsystemEventRegistry, and each registry comes from
 * one static factory in this class. Each factory passes
 * LoggerEventsContainerUtils.CreateSubsystemEventRegistry a list of settings. A setting pairs an
 * event key, which is either an EventSeverity value or a member of a subsystem-specific enum, with
 * a numeric code, a severity and optional target names such as "eventLog" or "emailLog". Four
 * factories first add common events from helpers inherited from the base class. The constructor
 * also fills LoggerCategoryCodesLookuper from the same container, and both results are exposed
 * through ILoggerEventsContainer as Func values.
 */
using System;
using System.Collections.Generic;
using BackupServices;
using BackupServices.ClientFacade;
using BusinessRules.Antivirus.EwsBackgroundScanning;
using BusinessRules.Antivirus.ScanningTaskEventHandlers;
using BusinessRules.Scanning.Logging;
using Common.ActiveDirectoryConfigurationStorage;
using Common.Containers;
using Common.Logging;
using Enterprise.Common.ActiveDirectory;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Logging;
using Enterprise.Common.ServiceInfrastructure;
using Enterprise.Common.Services;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Configuration.Logging;
using Enterprise.Licensing;
using Enterprise.Logging.ComponentLogging;
using Enterprise.Scheduling;
using Enterprise.Statistics;
using Enterprise.Updater.Tasks;
using ExchangeWebServicesMailSender;

namespace Renvilia.Containers.Events
{
    /// <summary>
    /// Sealed, so the set of subsystems and codes cannot be changed by deriving from it. The two
    /// members it sets, LoggerEventRegistry and LoggerCategoryCodesLookuper, are declared on
    /// LoggerEventsContainerBase, and this class fills them.
    /// </summary>
    public sealed class LoggerEventsContainer : LoggerEventsContainerBase, ILoggerEventsContainer
    {
        /// <summary>
        /// Both inherited members are assigned here, so the interface getters at the end of the
        /// class return whatever the constructor stored. The container argument is used twice: once
        /// for the singleton registration and once for the lookuper helper.
        /// </summary>
        public LoggerEventsContainer(
            ILiteContainerContentManager container )
        {
            // The dictionary and all seventeen subsystem registries are built inside the lambda,
            // so the factory methods run when the container invokes it rather than as a direct
            // step of this constructor. The collection initializer calls Add for each pair, so
            // repeating a subsystem name would throw ArgumentException at that moment and not at
            // compile time. The same event key can appear under several names, for example
            // MessageHandlerLoggerEvents in three agent registries, because each name gets its own
            // SubsystemEventRegistry. The value RegisterSingleton returns is stored as
            // LoggerEventRegistry.
            LoggerEventRegistry = container.RegisterSingleton( () =>
                new EventRegistry( new Dictionary<string, SubsystemEventRegistry>
                    {
                        { "AntispamEngine", CreateAntispamEngineEventRegistry() },
                        { "AntispamScanner", CreateAntispamScannerEventRegistry() },
                        { "AntispamTransportAgent", CreateAntispamTransportAgentEventRegistry() },
                        { "AntivirusMailboxAgent", CreateAntivirusMailboxAgentEventRegistry() },
                        { "AntivirusScanner", CreateAntivirusScannerEventRegistry() },
                        { "AntivirusTransportAgent", CreateAntivirusTransportAgentEventRegistry() },
                        { "Backup", CreateBackupEventRegistry() },
                        { "Configuration", CreateConfigurationEventRegistry() },
                        { "Kernel", CreateKernelEventRegistry() },
                        { "Licensing", CreateLicensingEventRegistry() },
                        { "Notifications", CreateNotificationsEventRegistry() },
                        { "ObjectStore", CreateObjectStoreEventRegistry() },
                        { "Reports", CreateReportsEventRegistry() },
                        { "Updater", CreateUpdaterEventRegistry() },
                        { "AntiphishingEngine", CreateAntiphishingEngineEventRegistry() },
                        { "AntiphishingScanner", CreateAntiphishingScannerEventRegistry() },
                        { "Console", CreateConsoleRegistry() }
                    } ) );

            // This is a helper inherited from the base class and is given the same container as
            // the registry registration. The constructor keeps no other state, so the class holds
            // nothing beyond these two inherited members.
            LoggerCategoryCodesLookuper = CreateLoggerCategoryCodesLookuper( container );
        }

        /// <summary>
        /// Describes the Updater subsystem. It uses a block of five generic severity events with
        /// codes 42701 to 42705, followed by two update-result events with codes 42706 and 42707.
        /// </summary>
        private static SubsystemEventRegistry CreateUpdaterEventRegistry()
        {
            // In each generic entry the severity is both the key and the mapped severity, so
            // Warning maps to 42703 with Warning severity. Warning is the only generic entry here
            // that names "emailLog" next to "eventLog". Information and Verbose name no target
            // strings. ProductUpdateFailed is mapped with Error severity and
            // ProductUpdateSucceeded with Information.
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Critical, 42701,
                    EventSeverity.Critical, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Error, 42702,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Warning, 42703,
                    EventSeverity.Warning, "eventLog", "emailLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Information, 42704,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Verbose, 42705,
                    EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings( UpdaterEventType.ProductUpdateSucceeded, 42706,
                    EventSeverity.Information, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( UpdaterEventType.ProductUpdateFailed, 42707,
                    EventSeverity.Error, "eventLog" ) );
        }

        /// <summary>
        /// Describes the Reports subsystem. It uses the generic severity block with codes 34611 to
        /// 34615, followed by ReportLoggingEvents members with consecutive codes 34616 to 34623.
        /// </summary>
        private static SubsystemEventRegistry CreateReportsEventRegistry()
        {
            // Of the ReportLoggingEvents entries, only UnsupportedResultsSet (34619, Error) and
            // AnonymizerMapFilled (34621, Warning) name "eventLog". ReportQueryTimeout and
            // FilterOnFolderType are Error severity but pass no target string. Both
            // AnonymizerValueNotFound and AnonymizerValueNotFoundDebug map to Information, under
            // different codes.
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Critical, 34611,
                    EventSeverity.Critical, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Error, 34612,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Warning, 34613,
                    EventSeverity.Warning, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Information, 34614,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Verbose, 34615,
                    EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ReportLoggingEvents.ReportQueryTimeout, 34616,
                    EventSeverity.Error ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ReportLoggingEvents.FilterOnFolderType, 34617,
                    EventSeverity.Error ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ReportLoggingEvents.ReportSetNotFound, 34618,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ReportLoggingEvents.UnsupportedResultsSet, 34619,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ReportLoggingEvents.AnonymizerValueNotFound, 34620,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ReportLoggingEvents.AnonymizerMapFilled, 34621,
                    EventSeverity.Warning, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ReportLoggingEvents.AnonymizerValueNotFoundDebug, 34622,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ReportLoggingEvents.ReportRunningTimeTooLong, 34623,
                    EventSeverity.Information ) );
        }

        /// <summary>
        /// Describes the ObjectStore subsystem. It contains only the generic severity block with
        /// codes 10211 to 10215 and no subsystem-specific events.
        /// </summary>
        private static SubsystemEventRegistry CreateObjectStoreEventRegistry()
        {
            // Critical, Error and Warning name "eventLog", while Information and Verbose name no
            // target. This split is shared by several other generic blocks in this class, but not
            // by all of them.
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Critical, 10211,
                    EventSeverity.Critical, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Error, 10212,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Warning, 10213,
                    EventSeverity.Warning, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Information, 10214,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Verbose, 10215,
                    EventSeverity.Verbose ) );
        }

        /// <summary>
        /// Describes the Notifications subsystem. Here the LogEventType entries come before the
        /// generic block. Codes 42301 to 42303 are mail-send events, 42304 to 42308 are the generic
        /// severities, and 42309 to 42311 are more LogEventType members.
        /// </summary>
        private static SubsystemEventRegistry CreateNotificationsEventRegistry()
        {
            // The last two entries use CreatePureLogEventSettings instead of
            // CreateLogEventSettings but take the same argument shape. The only other registry
            // that uses that variant is Console. MailSendIntermediateErrorLogEvent and
            // MailSendErrorLogEvent map to Verbose, while MailSendErrorTooManyLogEvent maps to
            // Error and names "eventLog".
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                LoggerEventsContainerUtils.CreateLogEventSettings( LogEventType.MailSendIntermediateErrorLogEvent, 42301,
                    EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings( LogEventType.MailSendErrorLogEvent, 42302,
                    EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings( LogEventType.MailSendErrorTooManyLogEvent, 42303,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Critical, 42304,
                    EventSeverity.Critical, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Error, 42305,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Warning, 42306,
                    EventSeverity.Warning, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Information, 42307,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Verbose, 42308,
                    EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings( LogEventType.MailSendConnectionFailed, 42309,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreatePureLogEventSettings( LogEventType.AuthenticationFailed, 42310,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreatePureLogEventSettings( LogEventType.ErrorOccured, 42311,
                    EventSeverity.Verbose ) );
        }

        /// <summary>
        /// Describes the Licensing subsystem. Its codes start at 18506: LicensingEventType members
        /// take 18506 to 18512, the generic block takes 18513 to 18517, and
        /// ShutdownForTooManyBackedUpObjects is appended as 18518.
        /// </summary>
        private static SubsystemEventRegistry CreateLicensingEventRegistry()
        {
            // The severities here are not ordered by how serious the event sounds.
            // LicensePreExpirationWarning maps to Error, NewLicenseInstalled to Warning,
            // NoCompatibleComponents to Critical and NoLicense to Information. KeyBlocked and the
            // Updater generic Warning are the only two entries in this class that name "emailLog".
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                LoggerEventsContainerUtils.CreateLogEventSettings( LicensingEventType.NoLicense, 18506,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( LicensingEventType.LicensePreExpirationWarning,
                    18507, EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( LicensingEventType.LicenseExpired, 18508,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( LicensingEventType.NoCompatibleComponents, 18509,
                    EventSeverity.Critical, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( LicensingEventType.NewLicenseInstalled, 18510,
                    EventSeverity.Warning, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( LicensingEventType.KeyBlocked, 18511,
                    EventSeverity.Warning, "eventLog", "emailLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( LicensingEventType.Shutdown, 18512,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Critical, 18513,
                    EventSeverity.Critical, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Error, 18514,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Warning, 18515,
                    EventSeverity.Warning, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Information, 18516,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Verbose, 18517,
                    EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings( LicensingEventType.ShutdownForTooManyBackedUpObjects, 18518,
                    EventSeverity.Information ) );
        }

        /// <summary>
        /// Describes the Kernel subsystem. It mixes events from several enums: RemoteProviderEvent,
        /// WatchdogLifeCycleLoggerEvents, ExecutionState,
        /// RoleBasedAuthorizationManagerLoggingEvents, CustomNotificationEvents,
        /// ScannerFallbackModeEvents and KsnStateChangedEvent.
        /// </summary>
        private static SubsystemEventRegistry CreateKernelEventRegistry()
        {
            // Most codes fall in the 324xx range. 32410 is skipped between 32409 and the generic
            // block at 32411 to 32415, and 32417 to 32418 are skipped before 32419. The last four
            // entries use codes outside that range: 11020, 11100, 11103 and 11106. ServiceStarted
            // maps to Warning and names "eventLog", while ServiceStopped maps to Information with
            // no target.
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                LoggerEventsContainerUtils.CreateLogEventSettings( RemoteProviderEvent.ServiceStarted, 32401,
                    EventSeverity.Warning, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( RemoteProviderEvent.ServiceStopped, 32402,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( WatchdogLifeCycleLoggerEvents.Started, 32403,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( WatchdogLifeCycleLoggerEvents.Stopped, 32404,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    WatchdogLifeCycleLoggerEvents.OperationReturnedUnexpectedResult, 32405, EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ExecutionState.Started, 32406,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ExecutionState.Failed, 32407,
                    EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ExecutionState.ProcessUpdatesSkipped, 32408,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ExecutionState.NoUpdatesWasFound, 32409,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Critical, 32411,
                    EventSeverity.Critical, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Error, 32412,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Warning, 32413,
                    EventSeverity.Warning, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Information, 32414,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Verbose, 32415,
                    EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings( RoleBasedAuthorizationManagerLoggingEvents.FileAccessDenied,
                        32416, EventSeverity.Warning ),
                LoggerEventsContainerUtils.CreateLogEventSettings( CustomNotificationEvents.Error, 32419,
                    EventSeverity.Error ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ScannerFallbackModeEvents.Info, 11020,
                    EventSeverity.Error ),
                LoggerEventsContainerUtils.CreateLogEventSettings( KsnStateChangedEvent.KsnInitializationWarning,
                    11100, EventSeverity.Warning, "eventLog" ),
                 LoggerEventsContainerUtils.CreateLogEventSettings( KsnStateChangedEvent.PerformanceProblem,
                    11103, EventSeverity.Information, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( KsnStateChangedEvent.KsnDisabled,
                    11106, EventSeverity.Warning, "eventLog" ) );
        }

        /// <summary>
        /// Describes the Configuration subsystem. Its first argument comes from the inherited
        /// GetWatchdogAndInterceptorsCommonConfigurationEvents, and the explicitly listed events
        /// follow it. No generic severity block is listed here.
        /// </summary>
        private static SubsystemEventRegistry CreateConfigurationEventRegistry()
        {
            // The explicit codes run 40601 to 40605, then 40615 and 40616, then 40611 to 40614.
            // The list order does not follow numeric order, so look up an event by its code rather
            // than by its position. ActiveDirectoryStorageLoggerEvents.SyncError is the one
            // Critical entry in this list.
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry( GetWatchdogAndInterceptorsCommonConfigurationEvents(),
                                             LoggerEventsContainerUtils.CreateLogEventSettings(
                                                 ActiveDirectoryStorageLoggerEvents.SyncError, 40601,
                                                 EventSeverity.Critical, "eventLog" ),
                                             LoggerEventsContainerUtils.CreateLogEventSettings(
                                                 ActiveDirectoryStorageLoggerEvents.SyncWarning, 40602,
                                                 EventSeverity.Error, "eventLog" ),
                                             LoggerEventsContainerUtils.CreateLogEventSettings(
                                                 ConfigurationEventType.TraceErrorDetected, 40603,
                                                 EventSeverity.Warning ),
                                             LoggerEventsContainerUtils.CreateLogEventSettings(
                                                 ConfigurationEventType.FileAccessDenied, 40604,
                                                 EventSeverity.Information ),
                                             LoggerEventsContainerUtils.CreateLogEventSettings(
                                                 ConfigurationEventType.AnnounceAssertion, 40605,
                                                 EventSeverity.Verbose ),
                                             LoggerEventsContainerUtils.CreateLogEventSettings(
                                                 ConfigurationEventType.ConfigurationSubscriberConnectionLost, 40615,
                                                 EventSeverity.Error, "eventLog" ),
                                             LoggerEventsContainerUtils.CreateLogEventSettings(
                                                 ConfigurationEventType.FailedToNotifyConsoles, 40616,
                                                 EventSeverity.Error ),
                                             LoggerEventsContainerUtils.CreateLogEventSettings(
                                                 ActiveDirectoryLoggerEventType.ComponentLoadError, 40611,
                                                 EventSeverity.Warning ),
                                             LoggerEventsContainerUtils.CreateLogEventSettings(
                                                 ActiveDirectoryLoggerEventType.SettingsExportToStorageError, 40612,
                                                 EventSeverity.Error, "eventLog" ),
                                             LoggerEventsContainerUtils.CreateLogEventSettings(
                                                 ActiveDirectoryLoggerEventType.GroupPoliciesSchemaExtensionError, 40613,
                                                 EventSeverity.Error, "eventLog" ),
                                             LoggerEventsContainerUtils.CreateLogEventSettings(
                                                 ActiveDirectoryLoggerEventType.SettingsLoadingError, 40614,
                                                 EventSeverity.Error, "eventLog" ) );
        }

        /// <summary>
        /// Describes the Backup subsystem. It lists BackupStoreEvent and BackupLogEventType
        /// members, the generic block at 42410 to 42414, and three data-collection events at 42421
        /// to 42423.
        /// </summary>
        private static SubsystemEventRegistry CreateBackupEventRegistry()
        {
            // RestoreOperationFailedUnexpectedError has code 42416 but is listed right after
            // 42403, ahead of 42404. Resource and availability events such as NotEnoughDiskSpace,
            // NotEnoughMemory and BackupServerUnavailable map to Information while still naming
            // "eventLog". The two unexpected-error events map to Verbose with no target.
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                LoggerEventsContainerUtils.CreateLogEventSettings( BackupStoreEvent.ItemsRestorationFailed, 42401,
                    EventSeverity.Warning, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( BackupStoreEvent.CleaningFailed, 42402,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( BackupLogEventType.BackupOperationFailedUnexpectedError,
                    42403, EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings( BackupLogEventType.RestoreOperationFailedUnexpectedError,
                    42416, EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings( BackupLogEventType.NotEnoughDiskSpace, 42404,
                    EventSeverity.Information, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( BackupLogEventType.NotEnoughMemory, 42405,
                    EventSeverity.Information, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( BackupLogEventType.BackupServerUnavailable, 42406,
                    EventSeverity.Information, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( BackupLogEventType.CreateStackFileError, 42407,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( BackupLogEventType.UnsupportedFilterOnRemoteBackup,
                    42408, EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( BackupLogEventType.NonLocalDatabaseNotFound, 42409,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Critical, 42410,
                    EventSeverity.Critical, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Error, 42411,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Warning, 42412,
                    EventSeverity.Warning, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Information, 42413,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Verbose, 42414,
                    EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings( BackupLogEventType.CollectingDataError, 42421,
                    EventSeverity.Information, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( BackupLogEventType.CollectingBackupDataFailedAsEwsIsNotAvailable,
                    42422, EventSeverity.Information, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( BackupLogEventType.CollectingRestoreDataFailedAsEwsIsNotAvailable,
                    42423, EventSeverity.Information, "eventLog" ) );
        }

        /// <summary>
        /// Describes the AntivirusTransportAgent subsystem. It consists of the inherited common
        /// events plus three MessageHandlerLoggerEvents with codes 16213 to 16215.
        /// </summary>
        private static SubsystemEventRegistry CreateAntivirusTransportAgentEventRegistry()
        {
            // The same three MessageHandlerLoggerEvents members are registered, with Verbose
            // severity and no target, in the AntivirusMailboxAgent registry (51918 to 51920) and
            // the AntispamTransportAgent registry (8913 to 8915). Changing a code here affects
            // only this subsystem.
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                GetWatchdogAndInterceptorsCommonAntivirusTransportAgentEvents(),
				LoggerEventsContainerUtils.CreateLogEventSettings(MessageHandlerLoggerEvents.MessageProcessingRescheduled, 16213,
					EventSeverity.Verbose),
				LoggerEventsContainerUtils.CreateLogEventSettings(MessageHandlerLoggerEvents.MessageProcessingFailed, 16214,
					EventSeverity.Verbose),
				LoggerEventsContainerUtils.CreateLogEventSettings(MessageHandlerLoggerEvents.MessageProcessingPostponed, 16215,
					EventSeverity.Verbose));
		}

        /// <summary>
        /// Describes the AntivirusScanner subsystem. It lists scanning database events at 51301 and
        /// 51302, an engine event at 51303, the generic block at 51304 to 51308, and
        /// EwsScanningLoggerEvent members at 51315 to 51323.
        /// </summary>
        private static SubsystemEventRegistry CreateAntivirusScannerEventRegistry()
        {
            // Unlike most generic blocks in this class, Warning at 51306 names no target here.
            // PermanentDatabaseException maps to Information while TransientDatabaseException maps
            // to Error with "eventLog". Codes 51309 to 51314 are not used. Of the
            // EwsScanningLoggerEvent entries, only the three Warning ones (51315 to 51317) name
            // "eventLog".
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                LoggerEventsContainerUtils.CreateLogEventSettings( ScanningLoggerEvents.PermanentDatabaseException,
                    51301,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ScanningLoggerEvents.TransientDatabaseException,
                    51302,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    AntivirusEngineLoggerEvents.AssemblerLogMessageForScripts, 51303, EventSeverity.Warning ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Critical, 51304,
                    EventSeverity.Critical, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Error, 51305,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Warning, 51306,
                    EventSeverity.Warning ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Information, 51307,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Verbose, 51308,
                    EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    EwsScanningLoggerEvent.ExchangeImpersonationPermissionAreAbsent, 51315, EventSeverity.Warning,
                    "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    EwsScanningLoggerEvent.ExchangeServerIsOfNotSupportedVersion, 51316, EventSeverity.Warning,
                    "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    EwsScanningLoggerEvent.CouldNotConnectToUserMailbox, 51317, EventSeverity.Warning,
                    "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    EwsScanningLoggerEvent.ExecutingThreadSynchronizationFailed, 51318, EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    EwsScanningLoggerEvent.EwsConnectionInitializationRepeatAttemp, 51319, EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    EwsScanningLoggerEvent.EwsConnectionInitializationFailedForMailbox, 51320,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EwsScanningLoggerEvent.EwsStateLoggingError, 51321,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EwsScanningLoggerEvent.ErrorOutOfAttemptFixing,
                    51322, EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    EwsScanningLoggerEvent.UnhandledExchangeFaultExceptionReceived, 51323, EventSeverity.Information ) );
        }

        /// <summary>
        /// Describes the AntivirusMailboxAgent subsystem. It uses the inherited common
        /// mailbox-agent events plus the three MessageHandlerLoggerEvents at 51918 to 51920.
        /// </summary>
        private static SubsystemEventRegistry CreateAntivirusMailboxAgentEventRegistry()
        {
            // This has the same shape as the transport-agent registries. Only the helper that
            // supplies the leading events and the three codes differ.
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                GetWatchdogAndInterceptorsCommonAntivirusMailboxAgentEvents(),
				LoggerEventsContainerUtils.CreateLogEventSettings(MessageHandlerLoggerEvents.MessageProcessingRescheduled, 51918,
					EventSeverity.Verbose),
				LoggerEventsContainerUtils.CreateLogEventSettings(MessageHandlerLoggerEvents.MessageProcessingFailed, 51919,
					EventSeverity.Verbose),
				LoggerEventsContainerUtils.CreateLogEventSettings(MessageHandlerLoggerEvents.MessageProcessingPostponed, 51920,
					EventSeverity.Verbose));
		}

        /// <summary>
        /// Describes the AntispamTransportAgent subsystem. It uses the inherited common events plus
        /// the three MessageHandlerLoggerEvents at 8913 to 8915. These are the only four-digit
        /// codes in this class.
        /// </summary>
        private static SubsystemEventRegistry CreateAntispamTransportAgentEventRegistry()
        {
            // Like the other agent registries, it passes no generic severity block explicitly, so
            // any severity entries for this subsystem have to come from the inherited helper.
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                GetWatchdogAndInterceptorsCommonAntispamTransportAgentEvents(),
				LoggerEventsContainerUtils.CreateLogEventSettings(MessageHandlerLoggerEvents.MessageProcessingRescheduled, 8913,
					EventSeverity.Verbose),
				LoggerEventsContainerUtils.CreateLogEventSettings(MessageHandlerLoggerEvents.MessageProcessingFailed, 8914,
					EventSeverity.Verbose),
				LoggerEventsContainerUtils.CreateLogEventSettings(MessageHandlerLoggerEvents.MessageProcessingPostponed, 8915,
					EventSeverity.Verbose));
		}

        /// <summary>
        /// Describes the AntispamScanner subsystem. Its layout mirrors AntivirusScanner: database
        /// events at 48801 and 48802, the generic block at 48803 to 48807, and one
        /// AntispamOutboundMailEvents entry at 48808.
        /// </summary>
        private static SubsystemEventRegistry CreateAntispamScannerEventRegistry()
        {
            // The two ScanningLoggerEvents keys are the same ones used by the AntivirusScanner and
            // AntiphishingScanner registries, each under its own codes (513xx and 610xx).
            // DetectFailedMessage maps to Information and names "eventLog".
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                LoggerEventsContainerUtils.CreateLogEventSettings( ScanningLoggerEvents.PermanentDatabaseException,
                    48801,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ScanningLoggerEvents.TransientDatabaseException,
                    48802,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Critical, 48803,
                    EventSeverity.Critical, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Error, 48804,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Warning, 48805,
                    EventSeverity.Warning, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Information, 48806,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Verbose, 48807,
                    EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings( AntispamOutboundMailEvents.DetectFailedMessage,
                    48808,
                    EventSeverity.Information, "eventLog" ) );
        }

        /// <summary>
        /// Describes the AntiphishingEngine subsystem. It contains only the generic severity block
        /// at 60001 to 60005.
        /// </summary>
        private static SubsystemEventRegistry CreateAntiphishingEngineEventRegistry()
        {
            // Only Critical names "eventLog" here, and Error and Warning name no target. The same
            // pattern appears in the AntiphishingScanner and AntispamEngine generic blocks.
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Critical, 60001,
                    EventSeverity.Critical, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Error, 60002,
                    EventSeverity.Error ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Warning, 60003,
                    EventSeverity.Warning ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Information, 60004,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Verbose, 60005,
                    EventSeverity.Verbose ) );
        }

        /// <summary>
        /// Describes the AntiphishingScanner subsystem. It lists the two ScanningLoggerEvents
        /// database entries at 61001 and 61002, followed by the generic block at 61003 to 61007.
        /// </summary>
        private static SubsystemEventRegistry CreateAntiphishingScannerEventRegistry()
        {
            // The code gap from 60005 to 61001 separates this subsystem from AntiphishingEngine.
            // Within this list the codes are consecutive.
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                LoggerEventsContainerUtils.CreateLogEventSettings( ScanningLoggerEvents.PermanentDatabaseException,
                    61001,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( ScanningLoggerEvents.TransientDatabaseException,
                    61002,
                    EventSeverity.Error, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Critical, 61003,
                    EventSeverity.Critical, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Error, 61004,
                    EventSeverity.Error ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Warning, 61005,
                    EventSeverity.Warning ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Information, 61006,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Verbose, 61007,
                    EventSeverity.Verbose ) );
        }

        /// <summary>
        /// Describes the AntispamEngine subsystem. Members of the external
        /// Exchange.Scanning.Antispam.Interfaces.LogLevel enum are translated into EventSeverity
        /// values, followed by the generic block at 13709 to 13713.
        /// </summary>
        private static SubsystemEventRegistry CreateAntispamEngineEventRegistry()
        {
            // The LogLevel mapping collapses several levels. Diagnostic100, Diagnostic200,
            // Diagnostic300 and Trace (13701 to 13703 and 13708) all become Verbose, Fatal (13707)
            // becomes Critical, and Information, Warning and Error keep their names. None of the
            // LogLevel entries names a target, and in the generic block only Critical names
            // "eventLog".
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    Exchange.Scanning.Antispam.Interfaces.LogLevel.Diagnostic100, 13701, EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    Exchange.Scanning.Antispam.Interfaces.LogLevel.Diagnostic200, 13702, EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    Exchange.Scanning.Antispam.Interfaces.LogLevel.Diagnostic300, 13703, EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    Exchange.Scanning.Antispam.Interfaces.LogLevel.Information, 13704, EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    Exchange.Scanning.Antispam.Interfaces.LogLevel.Warning, 13705, EventSeverity.Warning ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    Exchange.Scanning.Antispam.Interfaces.LogLevel.Error, 13706, EventSeverity.Error ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    Exchange.Scanning.Antispam.Interfaces.LogLevel.Fatal, 13707, EventSeverity.Critical ),
                LoggerEventsContainerUtils.CreateLogEventSettings(
                    Exchange.Scanning.Antispam.Interfaces.LogLevel.Trace, 13708, EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Critical, 13709, EventSeverity.Critical, "eventLog" ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Error, 13710, EventSeverity.Error ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Warning, 13711, EventSeverity.Warning ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Information, 13712, EventSeverity.Information ),
                LoggerEventsContainerUtils.CreateLogEventSettings( EventSeverity.Verbose, 13713, EventSeverity.Verbose ) );
        }
        /// <summary>
        /// Describes the Console subsystem. It uses only CreatePureLogEventSettings, with five
        /// generic severities at 11001 to 11005 and ConsoleLogEvents.ItemsGroupNotExists at 11006.
        /// </summary>
        private static SubsystemEventRegistry CreateConsoleRegistry()
        {
            // The generic entries are listed as Critical, Error, Information, Verbose, Warning,
            // which is not the order used elsewhere, so Warning gets 11005 rather than the middle
            // code. ItemsGroupNotExists is the only entry here that names "eventLog".
            return LoggerEventsContainerUtils.CreateSubsystemEventRegistry(
                LoggerEventsContainerUtils.CreatePureLogEventSettings( EventSeverity.Critical, 11001,
                    EventSeverity.Critical ),
                LoggerEventsContainerUtils.CreatePureLogEventSettings( EventSeverity.Error, 11002,
                    EventSeverity.Error ),
                LoggerEventsContainerUtils.CreatePureLogEventSettings( EventSeverity.Information, 11003,
                    EventSeverity.Information ),
                LoggerEventsContainerUtils.CreatePureLogEventSettings( EventSeverity.Verbose, 11004,
                    EventSeverity.Verbose ),
                LoggerEventsContainerUtils.CreatePureLogEventSettings( EventSeverity.Warning, 11005,
                    EventSeverity.Warning ),
                LoggerEventsContainerUtils.CreatePureLogEventSettings( ConsoleLogEvents.ItemsGroupNotExists, 11006,
                                                                       EventSeverity.Error, "eventLog" ) );
        }

        /// <summary>
        /// The explicit implementation hands out the stored inherited value typed as
        /// Func&lt;EventRegistry&gt;. Callers going through the interface therefore get a delegate
        /// to invoke, not a built registry.
        /// </summary>
        Func<EventRegistry> ILoggerEventsContainer.LoggerEventRegistry { get { return LoggerEventRegistry; } }
        /// <summary>
        /// Same pattern for the lookuper. It returns the value assigned in the constructor, so
        /// reading it before construction finishes is not possible through this class.
        /// </summary>
        Func<CategoryCodeLookuper> ILoggerEventsContainer.LoggerCategoryCodesLookuper { get { return LoggerCategoryCodesLookuper; } }
    }
}
