// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.UiDataBinding (not available here): plain.
namespace Enterprise.Ui.Mmc.Presentation.UiDataBinding
{
    public interface IDataEditDialogPresenter
    {
    }
}
