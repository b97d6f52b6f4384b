// Stand-in for the maker's BackupServices.ClientFacade (not available here): plain.
using Common.Services;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.ActionPane;

namespace BackupServices.ClientFacade
{
    public class BackupCleanerDialog : global::BackupServices.ClientFacade.IBackupCleanerDialog
    {
        public BackupCleanerDialog(TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, object v, BackupedObjectActionsExecuter backupedObjectActionsExecuter, IResourceProvider resourceProvider)
        {
        }
    }

    public class BackupConnector
    {
        public BackupConnector(IProviderFactory providerFactory)
        {
        }
    }

    public class BackupFilterSerializer
    {
        public BackupFilterSerializer(IConfigurationManager configurationManager, SubsetTypeManager subsetTypeManager, TypedQuarantineMetadataFilterExpressionFactory typedQuarantineMetadataFilterExpressionFactory, string serverName)
        {
        }
    }

    public enum BackupNodeEvent
    {
    }

    public class BackupObjectsPermanentColumnSettingsFactory
    {
        public BackupObjectsPermanentColumnSettingsFactory(IResourceProvider resourceProvider)
        {
        }

        public object Create()
        {
            return default;
        }
    }

    public interface IBackupCleanerDialog
    {
    }
}
