// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.InputServices (not available here): plain.

namespace Enterprise.Ui.Mmc.Presentation.InputServices
{
    public class SilentableErrorPresenter : global::Enterprise.Ui.Mmc.Presentation.IGeneralErrorPresenter
    {
        public SilentableErrorPresenter(ErrorPresenter errorPresenter)
        {
        }

        public object PresentError(object exception)
        {
            return default;
        }
    }
}
