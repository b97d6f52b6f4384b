// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.ProfileList.ViewModel (not available here): plain.
using Common.ActiveDirectory;
using Common.ActiveDirectoryConfigurationStorage;
using Common.Logging;
using Common.Services;
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Common;
using Enterprise.Configuration.Validation;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc;
using System.Collections.Generic;
using System;
using Ui.Mmc.Implementation.AsyncBatchRemoteOperations;
using Ui.Mmc.Implementation.Dialogs.EntityRequester;
using Ui.Mmc.Implementation.Dialogs.ProfileWizard.ViewModel;
using Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList;
using Ui.Mmc.Implementation.Nodes.ProfileList.View;

namespace Ui.Mmc.Implementation.Nodes.ProfileList.ViewModel
{
    public class ProfileManager : global::Ui.Mmc.Implementation.Nodes.ProfileList.ViewModel.IProfileManager
    {
        private readonly SubsetTypeManager _subsetTypeManager;

        public ProfileManager(ProfileConfigurationManager profileConfigurationManager, SubsetTypeManager subsetTypeManager1, IProfileArtifactsInActiveDirectoryRemover profileArtifactsInActiveDirectoryRemover, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, StringRequester stringRequester1, StringRequester stringRequester2, AddEntitiesToProfileWizard addEntitiesToProfileWizard, SilentableConfirmationRequester silentableConfirmationRequester, IJobExecuter jobExecuter, ISynchronizationContext synchronizationContext, IResourceProvider resourceProvider, SubsetTypeManager subsetTypeManager2, DialogPresenter dialogPresenter, DefaultNameGenerator defaultNameGenerator, ActiveDirectoryPartitionResolver activeDirectoryPartitionResolver, bool v)
        {
            _subsetTypeManager = subsetTypeManager1;
        }

        public event Action ProfileListModified;
        public IEnumerable<IProfileSettings> Profiles { get; } = Array.Empty<IProfileSettings>();

        public object CreateNew()
        {
            return default;
        }

        public void Reload()
        {
        }

        public object AddNewServerToProfile(object name)
        {
            return default;
        }

        public object Delete(object name)
        {
            return default;
        }

        public IProfileSettings Find(string profileName)
        {
            return _subsetTypeManager.CreateObject<IProfileSettings>();
        }

        public object RemoveServerFromProfile(string memberName)
        {
            return default;
        }

        public object Rename(object name)
        {
            return default;
        }

        public void SubscribeToProfileChange(string profileName, Action onChange)
        {
        }
    }

    public interface IProfileManager
    {
        IEnumerable<IProfileSettings> Profiles { get; }

        object AddNewServerToProfile(object name);
        object Delete(object name);
        IProfileSettings Find(string profileName);
        object RemoveServerFromProfile(string memberName);
        object Rename(object name);
        void SubscribeToProfileChange(string profileName, Action onChange);
    }

    public class ProfileDashboardLicenseViewModel
    {
        protected ProfileDashboardLicenseViewModel()
        {
        }

        public ProfileDashboardLicenseViewModel(object v, IResourceProvider resourceProvider, object value1, IConfigurationManager configurationManager, object value2, IProductUserRoles productUserRoles)
        {
        }
    }

    public class ProfileListViewModel : global::Enterprise.Configuration.BatchLoading.IBatchLoadable
    {
        public ProfileListViewModel(IProfileManager profileManager, IProfileListNavigator profileListNavigator, IMmcControlHost mmcControlHost, IProductUserRoles productUserRoles, IProductUserRolesFactory productUserRolesFactory)
        {
        }

        public object ProfilesListSubset { get; set; }
        public object ServerProductInstallationList { get; set; }
    }

    public class ProfileView : global::System.Windows.Controls.UserControl
    {
    }

    public class ProfileViewModel : global::Enterprise.Configuration.BatchLoading.IBatchLoadable
    {
        public ProfileViewModel(object v, ProfileDashboardLicenseViewModel profileDashboardLicenseViewModel, ServerStatesListViewModel serverStatesListViewModel)
        {
        }

        public object ServerProductInstallationList { get; set; }
    }

    public class ServerStatesListViewModel : global::Enterprise.Configuration.BatchLoading.IBatchLoadable
    {
        public ServerStatesListViewModel(string profileName, IProfileManager profileManager, IServerListNavigator serverListNavigator, IResourceProvider resourceProvider, ISynchronizationContext synchronizationContext, ICurrentTimeProvider currentTimeProvider, IProviderFactory providerFactory, IMmcControlHost mmcControlHost, AsyncBatchRemoteOperationsPerformer asyncBatchRemoteOperationsPerformer, TimeSpan timeSpan1, TimeSpan timeSpan2, IComponentLogger<ConsoleLogEvents> componentLogger)
        {
        }

        public object ServerProductInstallationList { get; set; }
    }
}
