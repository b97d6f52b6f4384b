// Stand-in for the maker's Enterprise.Configuration.Subsets.Logging (not available here): plain.
using Configuration.SecurityForExchange;
using Enterprise.Ui.Mmc.Presentation.Controls.Logging.ViewModel;

namespace Enterprise.Configuration.Subsets.Logging
{
    public class CustomizeLoggingLevels : global::System.Windows.Controls.UserControl
    {
    }
}
