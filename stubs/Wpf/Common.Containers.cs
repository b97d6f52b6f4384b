// Stand-in for the maker's Common.Containers (not available here): plain.
using Enterprise.Common.Licensing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Services;
using System;

namespace Common.Containers
{
    public class LicensingNodeCommonContainer
    {
        public LicensingNodeCommonContainer(ILiteContainerContentManager container, Func<Func<string>, Func<string>, LicensingUiServices> createBaseLicenseUiServices, Func<IResourceProvider> resourceProvider, Func<IUiJobExecuter> value1, Func<ILicensingProvider> baseLicensingProvider, Action notifyLicenseUpdated, Func<IPersistenceManager> statusLoader)
        {
            BaseLicensesUiServices = () => createBaseLicenseUiServices(() => string.Empty, () => string.Empty);
            StatusLoader = statusLoader;
        }

        public Func<LicensingUiServices> BaseLicensesUiServices { get; }
        public Func<IPersistenceManager> StatusLoader { get; }
        public Func<object> BaseLicensesViewModel { get; } = () => new object();
    }
}

namespace Common.Containers
{
    public class AntispamSubsetsContainer
    {
        public AntispamSubsetsContainer(SyncPersistenceManager syncPersistenceManager)
        {
        }
    }

    public class ReportsSettingsContainer : global::Common.Containers.SettingsContainer
    {
    }

    public class VsapiScanningSettingsContainer : global::Common.Containers.SettingsContainer
    {
    }
}
