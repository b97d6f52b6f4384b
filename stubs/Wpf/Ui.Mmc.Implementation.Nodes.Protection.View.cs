// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.Protection.View (not available here): plain.
using System.Windows.Controls;

namespace Ui.Mmc.Implementation.Nodes.Protection.View
{
    public class WhitelistItemEditDialogView : UserControl
    {
    }
}
