// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Configuration;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel
{
    public class EmailConfigurationWarningViewModel
    {
        public EmailConfigurationWarningViewModel(object value, RenviliaEmailConfigurationProvider renviliaEmailConfigurationProvider, IResourceProvider resourceProvider)
        {
        }
    }
}
