// Stand-in for the maker's Enterprise.Common.Licensing (not available here): plain.
using Enterprise.Common.ActingUser;
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Validation;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.Services;
using System;
using Ui.Mmc.Implementation.Nodes.Licensing.ViewModel;
using Ui.Mmc.Implementation.Nodes.ProfileList.ViewModel;

namespace Enterprise.Common.Licensing
{
    public class LicenseStatusLoader : global::Enterprise.Configuration.IPersistenceManager
    {
        public LicenseStatusLoader(ILicensingProvider licensingProvider, IUiJobExecuter uiJobExecuter, ProfileDashboardLicenseViewModel profileDashboardLicenseViewModel)
        {
        }

        public void LoadFromStorage(bool force)
        {
        }

        public IPersistenceManager ConvertToLoadOnlyPersistenceManager()
        {
            return this;
        }
    }

    public enum LicensingEvents
    {
        LicenseImported
    }

    public class LicensingWithSubscriptionUiServices : global::Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel.LicensingUiServices
    {
        public LicensingWithSubscriptionUiServices(SilentableOpenFileDialogAdapter silentableOpenFileDialogAdapter, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, SilentableUserNotifier silentableUserNotifier, IResourceProvider resourceProvider, ILicensingProvider licensingProvider, SilentableConfirmationRequester silentableConfirmationRequester, Func<string> deleteActiveBaseLicenseQuestion, Func<string> deleteAdditionalBaseLicenseQuestion, AddDataWizardPresenter<LicenseWizardViewModel> addDataWizardPresenter)
        {
        }
    }
}
