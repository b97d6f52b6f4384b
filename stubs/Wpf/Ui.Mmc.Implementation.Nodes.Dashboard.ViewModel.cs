// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.Dashboard.ViewModel (not available here): plain.
using Common.Dashboard;
using Common.Scheduling;
using Enterprise.Common.Localizing;
using Enterprise.Common;
using Enterprise.Configuration.Editing;
using Enterprise.Configuration.Validation;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.Services;
using Enterprise.Ui.Mmc;
using Microsoft.ManagementConsole;
using System.Globalization;

namespace Ui.Mmc.Implementation.Nodes.Dashboard.ViewModel
{
    public class DashboardViewModel
    {
        public DashboardViewModel(IResourceProvider resourceProvider, DateTimeFormatInfo dateTimeFormat, IDashboardDataProvider dashboardDataProvider, IUiJobExecuter uiJobExecuter, ResultPaneNavigationManager resultPaneNavigationManager, IProductUserRoles productUserRoles, IBasesAgeStatusCalculator basesAgeStatusCalculator1, IBasesAgeStatusCalculator basesAgeStatusCalculator2)
        {
        }

        public object ServerInformationSubset { get; set; }
        public object DeploymentInformation { get; set; }
        public ILoader DashboardDataLoader { get; set; }
    }
}

namespace Ui.Mmc.Implementation.Nodes.Dashboard.ViewModel
{
    public class ResultPaneNavigationManagerFactory : IResultPaneNavigationManagerFactory
    {
        private readonly ScopeNode[] _navigableNodes;

        public ResultPaneNavigationManagerFactory(params ScopeNode[] navigableNodes)
        {
            _navigableNodes = navigableNodes;
        }

        public ResultPaneNavigationManager Create(IMmcControlHost mmcControlHost)
        {
            return new ResultPaneNavigationManager(mmcControlHost, _navigableNodes);
        }
    }
}
