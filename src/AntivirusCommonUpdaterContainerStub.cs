namespace Renvilia.Containers
{
    using System;
    using Enterprise.Common;
    using Enterprise.Common.Licensing;
    using Enterprise.Common.Scheduling;
    using Enterprise.Common.Threading;
    using Enterprise.Licensing;
    using Enterprise.Scheduling;
    using Enterprise.Scheduling.Managing;
    using Enterprise.Scheduling.Remote;
    using Enterprise.Updater.Tasks;
    using Enterprise.Updater.Tasks.UpdaterTransactions;
    using Enterprise.UpdaterFacade.UpdaterServices;
    using ProgressInfo = Enterprise.Configuration.Subsets.Updates.ProgressInfo;

    /// <summary>
    /// Implements IAntivirusCommonUpdaterContainer with every member backed by a lambda, so
    /// building the container creates no real objects.
    /// </summary>
    public sealed class AntivirusCommonUpdaterContainerStub : IAntivirusCommonUpdaterContainer
    {
        /// <summary>
        /// Each lambda uses `new`, so two calls to the same property give two separate instances
        /// rather than a shared one.
        /// </summary>
        public AntivirusCommonUpdaterContainerStub()
        {
            AntivirusBasesGuard = () => new NotSynchronizingGuard();
            AntivirusUpdaterTransactionManager = () => new NothingDoingTransactionManager();
            // The rollbacker uses the same no-op manager type as the transaction manager, but each
            // factory builds its own instance.
            AntivirusUpdaterTransactionOnServiceStartRollbacker = () => new NothingDoingTransactionManager();

            // The progress reporter is a TaskStub subclass, so the object has the empty Execute
            // and TryAbort as well as ReportProgress.
            TransactionalAntivirusUpdater = () => new TransactionalAntivirusAndDlpUpdaterStub();
            AntivirusBasesStatus = () => new BasesStatusStub();
            BasesUpdater = () => new TaskStub();
            UpdaterTaskFactory = () => new UpdaterTaskFactoryStub();
            AntivirusBasesStatusUpdater = () => new AntivirusBasesStatusUpdaterStub();
            AntivirusScannerBasesSmokeTester = () => new BasesSmokeTesterStub();
            AntivirusBasesBackuper = () => new AntivirusBasesBackuperStub();

            UpdatedModulesApplier = () => new UpdatedModulesApplierStub();
        }

        public Func<IReadWriteGuard> AntivirusBasesGuard { get; }

        public Func<IUpdaterTransactionManager> AntivirusUpdaterTransactionManager { get; }
        public Func<IUpdaterTransactionManager> AntivirusUpdaterTransactionOnServiceStartRollbacker { get; }

        public Func<IProgressReporter> TransactionalAntivirusUpdater { get; }

        public Func<IBasesStatus> AntivirusBasesStatus { get; }

        public Func<ITask> BasesUpdater { get; }

        public Func<IQuerableTaskFactory> UpdaterTaskFactory { get; }

        public Func<IUpdateStatusSubsetRefresher> AntivirusBasesStatusUpdater { get; }
        /// <summary>
        /// These three factories have setters, unlike the ones above, so code holding the container
        /// can swap them after the constructor has run.
        /// </summary>
        public Func<IBasesSmokeTester> AntivirusScannerBasesSmokeTester { get; set; }

        public Func<IBasesBackuper> AntivirusBasesBackuper { get; set; }
        public Func<IUpdatedModulesApplier> UpdatedModulesApplier { get; set; }

        /// <summary>
        /// The three service factories below each create a separate ComponentInstallationServices
        /// instance per call, even though one type backs all three interfaces.
        /// </summary>
        public Func<IGroupInstallerService> AntivirusGroupInstallerService { get; } = () => new ComponentInstallationServices();

        public Func<IComponentsInitializerService> AntivirusComponentsInitializerService { get; } = () => new ComponentInstallationServices();

        public Func<ISelfDefenderService> AntivirusBasesSelfDefenderService { get; } = () => new ComponentInstallationServices();

        #region TaskStub

        /// <summary>
        /// Execute and TryAbort return at once whatever the start reason, so running or aborting
        /// this task has no effect.
        /// </summary>
        private class TaskStub : ITask
        {
            public void Execute(TaskStartReason taskStartReason)
            {
            }

            public void TryAbort()
            {
            }
        }

        #endregion

        #region TransactionalAntivirusAndDlpUpdaterStub

        private sealed class TransactionalAntivirusAndDlpUpdaterStub : TaskStub, IProgressReporter
        {
            /// <summary>
            /// Builds a new ProgressInfo from 0 on every call instead of keeping any progress
            /// state.
            /// </summary>
            public object ReportProgress()
            {
                return new ProgressInfo(0);
            }
        }

        #endregion

        #region UpdaterTaskFactoryStub

        /// <summary>
        /// Supports returns false for every task id, so a caller that checks Supports before
        /// CreateTask never reaches the NotSupportedException.
        /// </summary>
        private sealed class UpdaterTaskFactoryStub : IQuerableTaskFactory
        {
            public ITask CreateTask(string taskId)
            {
                throw new NotSupportedException();
            }

            public bool Supports(string taskId)
            {
                return false;
            }
        }

        #endregion

        #region AntivirusBasesStatusUpdaterStub

        private sealed class AntivirusBasesStatusUpdaterStub : IUpdateStatusSubsetRefresher
        {
            public void UpdateBasesStatus()
            {
            }
        }

        #endregion

        #region AntivirusBasesBackuperStub

        /// <summary>
        /// Backup and restore do nothing, and AreBasesModified always reports false, so no restore
        /// would be triggered on its result.
        /// </summary>
        private sealed class AntivirusBasesBackuperStub : IBasesBackuper
        {
            public void BackupBases()
            {
            }

            public void RestoreBasesFromBackup()
            {
            }

            public bool AreBasesModified()
            {
                return false;
            }
        }

        #endregion

        #region UpdatedModulesApplierStub

        private sealed class UpdatedModulesApplierStub : IUpdatedModulesApplier
        {
            /// <summary>
            /// Ignores updateResult and returns false, so no modules are ever reported as applied.
            /// </summary>
            public bool ApplyUpdatedModulesIfNeed(UpdateResult updateResult)
            {
                return false;
            }
        }

        #endregion
    }
}
