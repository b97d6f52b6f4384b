// Stand-in for the maker's Ui.GraphicResources (not available here): plain, no images are drawn.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace Ui.GraphicResources
{
    public class PictureManager
    {
        public PictureManager(object resourceProvider)
        {
        }

        public Bitmap GetImageStrip(List<string> names, int size)
        {
            return default;
        }
    }

    public class UiGraphicResourcesProviderFactory
    {
        public object CreateResourceProvider(CultureInfo cultureInfo)
        {
            return default;
        }
    }
}
