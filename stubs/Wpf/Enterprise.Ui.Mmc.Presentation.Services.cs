// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Services (not available here): plain.

namespace Enterprise.Ui.Mmc.Presentation.Services
{
    public interface IUiJobExecuter
    {
    }
}
