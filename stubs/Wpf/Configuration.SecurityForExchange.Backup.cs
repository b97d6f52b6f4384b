// Stand-in for the maker's Configuration.SecurityForExchange.Backup (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Validation;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using System;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.ActionPane;

namespace Configuration.SecurityForExchange.Backup
{
    public class SendObjectForAnalysisBackupAction : global::Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.ActionPane.IUserActivatableBackupAction
    {
        public SendObjectForAnalysisBackupAction(IResourceProvider resourceProvider, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, SilentableConfirmationRequester silentableConfirmationRequester, BackupedObjectActionsExecuter backupedObjectActionsExecuter)
        {
        }

        public event Action BackupActionSucceeded;
    }
}
