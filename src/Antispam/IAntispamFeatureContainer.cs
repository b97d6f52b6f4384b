/*
 * Declares the factories an antispam feature container exposes. These cover update tasks and
 * schedules, updater transaction managers, subset storages, module checkers, scanners, message
 * processing, and the services that control the antispam and antiphishing out-of-process
 * instances. Each member is a get-only Func, so callers obtain an instance by invoking it rather
 * than holding one.
 */
using System;

using Common.Configuration.Diagnostics;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Storage;
using Enterprise.Scheduling.Managing.TaskFactories;
using Enterprise.Updater.Tasks;
using Enterprise.Updater.Tasks.UpdaterTransactions;
using Updater.BusinessRules.SecurityForExchange;
using Watchdog.Implementation.Scheduling;
using Common.Dashboard;
using InterceptorContext;
using BusinessRules.Antispam.Antiphishing;

namespace Renvilia.Containers.Antispam
{
    public interface IAntispamFeatureContainer
    {
        Func<StaticTaskFactory> AntispamTaskFactory { get; }

        Func<AntispamUpdaterScheduleProvider> AntispamScheduleProvider { get; }

        #region Antispam dependencies

        #region IAntispamFeatureContainer Members
        Func<ISubsetStorage> GroupExpandedAntispamUserScanExclusionsSubsetProvider { get; }
        Func<ISubsetStorage> GroupExpandedAntispamMassMailReceiversWhitelistSubsetProvider { get; }

        /// <summary>
        /// The two transaction managers share one type, one for updates and one named for rollback
        /// on service start, so callers must pick the matching property.
        /// </summary>
        Func<IUpdaterTransactionManager> AntispamUpdaterTransactionManager { get; }

        Func<IUpdaterTransactionManager> AntispamUpdaterTransactionOnServiceStartRollbacker { get; }

        Func<IContentReputationStatisticsProvider> ContentReputationStatisticsProvider { get; }

        Func<IAntispamTransportProcessor> AntispamMessageProcessor { get; }

        Func<IModuleChecker> AntispamScannerChecker { get; }

        Func<IModuleChecker> AntiphishingScannerChecker { get; }

        Func<IMelnotecAntiphishingScanner> MelnotecAntiphishingScanner { get; }

        Func<IAntispamScannerSmokeTester> AntispamScannerSmokeTester { get; }
        #endregion

        #region RENVILIA IAntispamFeatureContainer Members
        Func<InterceptorContext.ContentReputation.IContentReputationService> ContentReputationService { get; }

        Func<IUpdateStatusSubsetRefresher> AntispamBasesStatusUpdater { get; }

        /// <summary>
        /// Antispam and antiphishing each get their own process controller, group installer service
        /// and module checker, and each pair shares an interface type.
        /// </summary>
        Func<IProcessServiceInstanceController> AntispamOutprocController { get; }

        Func<IProcessServiceInstanceController> AntiphishingOutprocController { get; }

        Func<IReadWriteGuard> BasesGuard { get; }

        Func<IGroupInstallerService> AntispamGroupInstallerService { get; }

        Func<IGroupInstallerService> AntiphishingGroupInstallerService { get; }

        Func<IBasesUpdaterService> AntispamBasesUpdaterService { get; }

        Func<ISelfDefenderService> AntispamSelfDefenderService { get; }

        Func<IFolderNamesProvider> AntiphishingFolderNamesProvider { get; }
        #endregion
        #endregion
    }
}
