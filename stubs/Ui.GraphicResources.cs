// Stand-in for the maker's Ui.GraphicResources (not available here): plain.
namespace Ui.GraphicResources
{
    public class Bitmap
    {
    }
}

namespace Ui.GraphicResources
{
    public class PictureManager
    {
    }

    public class UiGraphicResourcesProviderFactory
    {
    }
}
