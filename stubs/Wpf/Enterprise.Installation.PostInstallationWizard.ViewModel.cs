// Stand-in for the maker's Enterprise.Installation.PostInstallationWizard.ViewModel (not available here): plain.
using Enterprise.Common.Localizing;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
    public static class WizardSuccessfullyLoadedViewModelFactory
    {
        public static object Create(IResourceProvider resourceProvider)
        {
            return new object();
        }
    }

    public class IntermediateStepViewModel
    {
        public IntermediateStepViewModel(string title, object content)
        {
        }
    }
}
