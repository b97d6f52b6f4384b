// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel (not available here): plain.
namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
    public class LicensingUiServices
    {
    }
}
