// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList.ViewModel (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc;
using Ui.Mmc.Implementation.Nodes.ProfileList.ViewModel;
using Ui.Mmc.Implementation.Nodes.Reports.ViewModel;

namespace Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList.ViewModel
{
    public class DagMemberListViewModel
    {
        public DagMemberListViewModel(string dagClusterName, IServerListNavigator serverListNavigator, IMmcControlHost mmcControlHost, IResourceProvider resourceProvider)
        {
        }

        public object ServerProductInstallationList { get; set; }
    }

    public class ServerGeneratedReportListViewModel : global::Ui.Mmc.Implementation.Nodes.Reports.ViewModel.GeneratedReportListViewModelBase, global::Enterprise.Configuration.BatchLoading.IBatchLoadable
    {
        public ServerGeneratedReportListViewModel(GeneratedReportListViewModelArguments generatedReportListViewModelArguments, DagMembersEnumerator dagMembersEnumerator, IConfigurationManager configurationManager)
        {
        }
    }

    public class ServerListViewModel : global::Enterprise.Configuration.BatchLoading.IBatchLoadable
    {
        public ServerListViewModel(IResourceProvider resourceProvider, IProfileManager profileManager, IServerListNavigator serverListNavigator, IMmcControlHost mmcControlHost, string profileName, bool isProductAdministrator)
        {
        }

        public object ProfilesListSubset { get; set; }
        public object ServerProductInstallationList { get; set; }
    }
}
