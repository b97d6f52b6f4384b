// Stand-in for the maker's Ui.Mmc.Implementation.Controls.Backup.MVVM.View (not available here): plain.
using Enterprise.Common.Threading;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.Utils;

namespace Ui.Mmc.Implementation.Controls.Backup.MVVM.View
{
    public class BackupContextLoader : global::Enterprise.Configuration.Validation.ILoader
    {
        public BackupContextLoader(IBackupPresentationProvider backupPresentationProvider, BackupPaneModel backupPaneModel, ISynchronizationContext synchronizationContext)
        {
        }
    }
}
