// Stand-in for the maker's Enterprise.Ui.Mmc.UiFactories (not available here): plain.
using Enterprise.Common.Localizing;

namespace Enterprise.Ui.Mmc.UiFactories
{
    public class StringRequesterFactory
    {
        public StringRequesterFactory(object value, string v, IResourceProvider resourceProvider)
        {
        }
    }
}
