// Stand-in for the maker's Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel (not available here): plain.
namespace Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel
{
    public interface IBackupPresentationProvider
    {
        object GetBackupPresentation();
    }
}
