/*
 * Passes a profile backup presentation provider, a backup pane model and a synchronization context
 * unchanged to BackupContextLoader. The constructor adds nothing, so all loading behaviour comes
 * from the base class.
 */
using Enterprise.Common.Threading;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.View;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel;
using Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.Utils;

namespace Renvilia.Containers.Mmc.ScopeNodes.Profiles
{
    /// <summary>
    ///   Загрузчик контекста резервного хранилища профиля: данные берутся у поставщика представления профиля.
    /// </summary>
    public sealed class ProfileBackupContextLoader : BackupContextLoader
    {
        public ProfileBackupContextLoader(ProfileBackupPresentationProvider profileBackupPresentationProvider, BackupPaneModel backupPaneModel, ISynchronizationContext synchronizationContext)
            : base(profileBackupPresentationProvider, backupPaneModel, synchronizationContext)
        {
        }
    }
}
