// Stand-in for the maker's Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.ActionPane (not available here): plain.
using BackupServices.ClientFacade;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Validation;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System.Collections.Generic;
using System.Globalization;
using System;

namespace Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.ActionPane
{
    public class SendToCustomAddressesDataRequester
    {
        public SendToCustomAddressesDataRequester(IResourceProvider resourceProvider, EmptyQueue<EditingViewModel<SendToCustomAddressesRequestViewModel>> emptyQueue, DataEditDialogPresenter dataEditDialogPresenter)
        {
        }
    }

    public class SendClaimNotSpamSenderAddressRequester
    {
        public SendClaimNotSpamSenderAddressRequester(IResourceProvider resourceProvider, DataEditDialogPresenter dataEditDialogPresenter, EmptyQueue<EditingViewModel<ClaimNotSpamRequestViewModel>> emptyQueue)
        {
        }
    }

    public class BackupActionExecuterFactory
    {
        public BackupActionExecuterFactory(IResourceProvider resourceProvider)
        {
        }
    }

    public class ContextActionsProvider
    {
        public ContextActionsProvider(List<IUserActivatableBackupAction> userActivatableBackupActions, BackupActionExecuterFactory backupActionExecuterFactory, DialogPresenter dialogPresenter, IUserActivatableBackupAction userActivatableBackupAction, IResourceProvider resourceProvider, CultureInfo cultureInfo)
        {
        }
    }

    public interface IUserActivatableBackupAction
    {
    }

    public class SendToCustomAddressesBackupAction : IUserActivatableBackupAction
    {
        public SendToCustomAddressesBackupAction(IResourceProvider resourceProvider, CultureInfo cultureInfo, SynchronousTrackableAsyncOperationPerformer synchronousTrackableAsyncOperationPerformer, SilentableConfirmationRequester silentableConfirmationRequester, BackupedObjectActionsExecuter backupedObjectActionsExecuter, object value1, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, Action value2)
        {
        }
    }
}

namespace Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.ActionPane
{
    public class BackupedObjectActionsExecuter
    {
        public BackupedObjectActionsExecuter(BackupConnector backupConnector)
        {
        }
    }

    public class DeleteObjectFromBackupAction : global::Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.ActionPane.IUserActivatableBackupAction
    {
        public DeleteObjectFromBackupAction(IResourceProvider resourceProvider, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, SilentableConfirmationRequester silentableConfirmationRequester, BackupedObjectActionsExecuter backupedObjectActionsExecuter)
        {
        }

        public event Action BackupActionCompleted;
    }

    public class SaveObjectToDiskFromBackupAction : global::Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.ActionPane.IUserActivatableBackupAction
    {
        public SaveObjectToDiskFromBackupAction(IResourceProvider resourceProvider, SynchronousTrackableAsyncOperationPerformer synchronousTrackableAsyncOperationPerformer, SilentableConfirmationRequester silentableConfirmationRequester, BackupedObjectActionsExecuter backupedObjectActionsExecuter, DialogPresenter dialogPresenter, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer)
        {
        }
    }

    public class SendClaimNotSpamMessageFromBackupAction : IUserActivatableBackupAction
    {
        public SendClaimNotSpamMessageFromBackupAction(IResourceProvider resourceProvider, SynchronousTrackableAsyncOperationPerformer synchronousTrackableAsyncOperationPerformer, SilentableConfirmationRequester silentableConfirmationRequester, BackupedObjectActionsExecuter backupedObjectActionsExecuter, object value1, IConfigurationManager configurationManager, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, Action value2)
        {
        }
    }

    public class SendObjectToRecipientsFromBackupAction : global::Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.ActionPane.IUserActivatableBackupAction
    {
        public SendObjectToRecipientsFromBackupAction(IResourceProvider resourceProvider, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, SilentableConfirmationRequester silentableConfirmationRequester, BackupedObjectActionsExecuter backupedObjectActionsExecuter)
        {
        }

        public event Action BackupActionSucceeded;
    }

    public class UserActivatableCompositeBackupAction : global::Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.ActionPane.IUserActivatableBackupAction
    {
        public UserActivatableCompositeBackupAction(object value, string empty, int v, IResourceProvider resourceProvider, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, SilentableConfirmationRequester silentableConfirmationRequester, BackupedObjectActionsExecuter backupedObjectActionsExecuter, object[] values)
        {
        }
    }
}
