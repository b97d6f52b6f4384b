/*
 * Declares the antivirus services a container exposes. Each member returns a factory delegate
 * rather than an instance, so the task factory, schedule providers, settings storages, scanner
 * processors and controllers are obtained only when a caller invokes the delegate. The interface
 * holds no state and requires no call order.
 */
using System;

using Common.Configuration.BigListStorage;
using Common.Configuration.Diagnostics;
using Common.Scheduling;
using Enterprise.Common.Scheduling;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Configuration.Storage;
using Enterprise.Scheduling.Managing.TaskFactories;
using Enterprise.Scheduling.Remote;
using Enterprise.Updater.Tasks.UpdaterTransactions;
using BusinessRules.Antivirus.EwsBackgroundScanning;
using Renvilia.Ksc.Integration;
using InterceptorContext;

namespace Renvilia.Containers.Antivirus
{
    public interface IAntivirusFeatureContainer
    {
        Func<StaticTaskFactory> AntivirusTaskFactory { get; }
        Func<IScheduleProvider> AntivirusUpdaterScheduleProvider { get; }
        /// <summary>
        /// Three members share the ISubsetStorage type and differ only by name, so callers must
        /// choose the intended storage by member rather than by type.
        /// </summary>
        Func<ISubsetStorage> GroupExpandedAntivirusUserScanExclusionsSubsetProvider { get; }
        Func<ISubsetStorage> AttachmentFilteringRuleBasedGroupExpandedUsersScanSettingsProvider { get; }
        Func<ISubsetStorage> GroupExpandedBulkMessagesFilteringSettingsProvider { get; }
        Func<IUpdaterTransactionManager> AntivirusUpdaterTransactionOnServiceStartRollbacker { get; }
        Func<IScheduleProvider> AntivirusBackgroundScanningScheduleProvider { get; }
        Func<IModuleChecker> AntivirusScannerChecker { get; }
        Func<IAntivirusVsapiProcessor> AntivirusVsapiProcessor { get; }
        Func<IAntivirusTransportProcessor> AntivirusTransportProcessor { get; }
        Func<IBasesSmokeTester> AntivirusBasesSmokeTester { get; }
        Func<IProcessServiceInstanceController> AntivirusOutprocController { get; }
        Func<IProgressReporter> AntivirusVersionSettingsUpdater { get; }
        Func<IPublicFolderListProvider> PublicFolderListProvider { get; }
    }
}
