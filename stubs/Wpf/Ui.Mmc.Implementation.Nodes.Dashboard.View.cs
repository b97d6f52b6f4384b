// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.Dashboard.View (not available here): plain.
using Ui.Mmc.Implementation.Nodes.Dashboard.ViewModel;

namespace Ui.Mmc.Implementation.Nodes.Dashboard.View
{
    public class DashboardView : global::System.Windows.Controls.UserControl
    {
    }
}
