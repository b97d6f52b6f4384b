// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Dialogs.KsnAgreement (not available here): plain.
using Enterprise.Common.Localizing;

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.KsnAgreement
{
    public class KsnAgreementDialog
    {
        public KsnAgreementDialog(IResourceProvider resourceProvider, DialogPresenter dialogPresenter)
        {
        }
    }
}
