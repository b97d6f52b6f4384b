// Stand-in for the maker's Ui.Mmc.Implementation.Dialogs.EntityRequester (not available here): plain.
using Enterprise.Ui.Mmc.Presentation.UiDataBinding;
using Enterprise.Ui.Mmc.UiFactories;

namespace Ui.Mmc.Implementation.Dialogs.EntityRequester
{
    public class DefaultNameGenerator
    {
        public DefaultNameGenerator(object value)
        {
        }
    }

    public class StringRequester
    {
        public StringRequester(object value, IDataEditDialogPresenter dataEditDialogPresenter, StringRequesterFactory stringRequesterFactory)
        {
        }
    }
}
