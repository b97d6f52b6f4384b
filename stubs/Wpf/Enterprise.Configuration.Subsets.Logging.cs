// Stand-in for the maker's Enterprise.Configuration.Subsets.Logging (not available here): plain.

namespace Enterprise.Configuration.Subsets.Logging
{
    public class CustomizeLoggingLevels : global::System.Windows.Controls.UserControl
    {
    }
}
