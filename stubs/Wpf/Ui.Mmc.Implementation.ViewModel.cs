// Stand-in for the maker's Ui.Mmc.Implementation.ViewModel (not available here): plain.
namespace Ui.Mmc.Implementation.ViewModel
{
    public class ValidationViewModel
    {
        public object ValidationErrorCommand { get; set; }
    }
}
