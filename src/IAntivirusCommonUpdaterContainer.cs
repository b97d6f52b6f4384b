/*
 * Declares the factories for antivirus base updates: a bases guard, transaction managers, the
 * transactional updater, bases status, the updater task and task factory, and installer,
 * initializer and self-defender services.
 */
using System;

using Enterprise.Common.Licensing;
using Enterprise.Common.Threading;
using Enterprise.Scheduling;
using Enterprise.Scheduling.Managing;
using Enterprise.Updater.Tasks;
using Enterprise.Updater.Tasks.UpdaterTransactions;
using Enterprise.Scheduling.Remote;

namespace Renvilia.Containers
{
    public interface IAntivirusCommonUpdaterContainer
    {
        Func<IReadWriteGuard> AntivirusBasesGuard { get; }

        Func<IUpdaterTransactionManager> AntivirusUpdaterTransactionManager { get; }

        Func<IUpdaterTransactionManager> AntivirusUpdaterTransactionOnServiceStartRollbacker { get; }

        Func<IProgressReporter> TransactionalAntivirusUpdater { get; }

        Func<IBasesStatus> AntivirusBasesStatus { get; }

        Func<ITask> BasesUpdater { get; }


        Func<IQuerableTaskFactory> UpdaterTaskFactory { get; }

        Func<IUpdateStatusSubsetRefresher> AntivirusBasesStatusUpdater { get; }

        /// <summary>
        /// Only this member and the two below have setters. That means the smoke tester, bases
        /// backuper and modules applier can be replaced after construction, while every other
        /// member is read-only.
        /// </summary>
        Func<IBasesSmokeTester> AntivirusScannerBasesSmokeTester { get; set; }

        Func<IBasesBackuper> AntivirusBasesBackuper { get; set; }

        Func<IUpdatedModulesApplier> UpdatedModulesApplier { get; set; }

        Func<IGroupInstallerService> AntivirusGroupInstallerService { get; }

        Func<IComponentsInitializerService> AntivirusComponentsInitializerService { get; }

        Func<ISelfDefenderService> AntivirusBasesSelfDefenderService { get; }
    }
}
