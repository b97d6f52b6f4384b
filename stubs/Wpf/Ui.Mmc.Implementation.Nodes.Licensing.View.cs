// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.Licensing.View (not available here): plain.
using System.Windows.Controls;

namespace Ui.Mmc.Implementation.Nodes.Licensing.View
{
    public class AddLicenseWizardView : UserControl
    {
    }

    public class LicenseAddView : UserControl
    {
    }
}
