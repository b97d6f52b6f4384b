// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.AttachedBehaviour.AttachedEvents (not available here): plain.
using System.Windows.Controls;

namespace Enterprise.Ui.Mmc.Presentation.AttachedBehaviour.AttachedEvents
{
    public static class DockPanelBehaviour
    {
        public static void SetValidationErrorCommand(ContentControl result, object validationErrorCommand)
        {
        }
    }

    public interface IContentPresenterEventSource
    {
    }
}
