/*
 * Extends the basic scope node context, which supplies configuration access and subset update
 * notifications. It adds a context name and factory delegates for remote task managers, backup
 * presentation, result pane navigation and big-list subset editing.
 */
using System;

using Common.Configuration.BigListStorage;
using Common.Scheduling;
using Enterprise.Scheduling.Remote;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel;
using Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel;
using Ui.Mmc.Implementation.Nodes.Dashboard.ViewModel;

namespace Renvilia.Containers.Mmc.ScopeNodes
{
    public interface IConfigurableBoundScopeNodeContext : IScopeNodeContext
    {
        string ContextName { get; }
        Func<IExchangeWebServiceSettingsTester> ExchangeWebServiceSettingsTester { get; }
        Func<IRemoteTaskManager> RemoteTaskManager { get; }
        /// <summary>
        /// Background and on-demand mailbox scanning each have their own remote task manager type,
        /// separate from the general one above.
        /// </summary>
        Func<IAntivirusBackgroundScanningRemoteTaskManager> MailboxBackgroundScanningRemoteTaskManager { get; }
        Func<IAntivirusOnDemandScanningRemoteTaskManager> MailboxOnDemandScanningRemoteTaskManager { get; }
        Func<IBackupPresentationProvider> BackupPresentationProvider { get; }
        Func<IResultPaneNavigationManagerFactory> ResultPaneNavigationManagerFactory { get; }
        Func<IClientSideBigListSubsetModifierFactory> BigListSubsetModifierFactory { get; }
    }
}
