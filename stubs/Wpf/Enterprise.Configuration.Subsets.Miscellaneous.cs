// Stand-in for the maker's Enterprise.Configuration.Subsets.Miscellaneous (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.Dialogs;

namespace Enterprise.Configuration.Subsets.Miscellaneous
{
    public class ExportSubsetsProvider
    {
        public ExportSubsetsProvider(IResourceProvider resourceProvider, HelpExecuter helpExecuter, SubsetDescriptionProvider subsetDescriptionProvider, DialogPresenter dialogPresenter)
        {
        }
    }
}
