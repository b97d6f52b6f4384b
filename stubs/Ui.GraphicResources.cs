// Stand-in for the maker's Ui.GraphicResources (not available here): plain.
using System;
using System.Collections.Generic;
using System.Globalization;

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
        public PictureManager(object v)
        {
        }

        public Bitmap GetImageStrip(List<string> list, int v)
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
