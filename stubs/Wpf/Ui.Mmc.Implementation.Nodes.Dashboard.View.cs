// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.Dashboard.View (not available here): plain.

namespace Ui.Mmc.Implementation.Nodes.Dashboard.View
{
    public class DashboardView : global::System.Windows.Controls.UserControl
    {
    }
}
