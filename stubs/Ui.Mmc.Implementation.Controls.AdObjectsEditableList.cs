// Stand-in for the maker's Ui.Mmc.Implementation.Controls.AdObjectsEditableList (not available here): plain.
namespace Ui.Mmc.Implementation.Controls.AdObjectsEditableList
{
    public interface IObjectCreator
    {
    }
}
