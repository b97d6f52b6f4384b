// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Services (not available here): plain.
using Enterprise.Common.Threading;

namespace Enterprise.Ui.Mmc.Presentation.Services
{
    public interface IUiJobExecuter
    {
    }
}
