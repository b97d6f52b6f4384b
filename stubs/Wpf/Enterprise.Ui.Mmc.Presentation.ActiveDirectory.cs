// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.ActiveDirectory (not available here): plain.
namespace Enterprise.Ui.Mmc.Presentation.ActiveDirectory
{
    public interface IAdObjectPicker
    {
    }
}
