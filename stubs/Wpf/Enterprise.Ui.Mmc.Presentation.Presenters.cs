// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Presenters (not available here): plain.
using System.Windows;
using Enterprise.Logging;
using Enterprise.Ui.Mmc.Presentation.InputServices;

namespace Enterprise.Ui.Mmc.Presentation.Presenters
{
    public class UnhandledExceptionsHandler
    {
        public UnhandledExceptionsHandler(Application application, ComponentLogger logger, SilentableErrorPresenter silentableErrorPresenter)
        {
        }
    }
}
