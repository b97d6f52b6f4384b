// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Dialogs.Closers (not available here): plain.
namespace Enterprise.Ui.Mmc.Presentation.Dialogs.Closers
{
    public interface IDialogCloser
    {
    }
}
