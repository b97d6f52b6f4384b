// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.ProfileList.View (not available here): plain.

namespace Ui.Mmc.Implementation.Nodes.ProfileList.View
{
    public interface IProfileListNavigator
    {
    }

    public class ProfileListPane : global::System.Windows.Controls.UserControl
    {
    }
}
