// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Common;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.MetadataStoreFilters
{
    public class PaneFiltersManager : global::Enterprise.Configuration.Validation.ILoader
    {
        public PaneFiltersManager(FiltersViewModel filtersViewModel, IMmcControlHost mmcControlHost, ISynchronizationContext synchronizationContext)
        {
        }
    }

    public class TypedQuarantineMetadataFilterExpressionFactory
    {
        public TypedQuarantineMetadataFilterExpressionFactory(IResourceProvider resourceProvider, ICurrentTimeProvider currentTimeProvider)
        {
        }
    }
}
