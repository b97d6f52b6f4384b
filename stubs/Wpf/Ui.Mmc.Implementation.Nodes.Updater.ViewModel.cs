// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.Updater.ViewModel (not available here): plain.
using System;
using System.Windows.Input;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading.TimePollingExecutor;
using Enterprise.Common.XmlSerialization;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.TaskManaging;
using Ui.Mmc.Implementation.ViewModel.Features;

namespace Ui.Mmc.Implementation.Nodes.Updater.ViewModel
{
    public class AntispamUpdaterViewModel
    {
        public AntispamUpdaterViewModel(BasesUpdateViewModelArguments basesUpdateViewModelArguments, AntispamBasesIssueDateViewModel antispamBasesIssueDateViewModel)
        {
        }

        public object Title { get; set; }
        public object Settings { get; set; }
        public object DistributedStorageSources { get; set; }
        public object Status { get; set; }
        public ICommand RunUpdateCommand { get; set; }
    }

    public class AntivirusUpdaterViewModel
    {
        public AntivirusUpdaterViewModel(BasesUpdateViewModelArguments basesUpdateViewModelArguments, AntivirusBasesIssueDateViewModel antivirusBasesIssueDateViewModel)
        {
        }

        public object Status { get; set; }
        public object Title { get; set; }
        public object Settings { get; set; }
        public object DistributedStorageSources { get; set; }
        public ICommand RunUpdateCommand { get; set; }
    }

    public class UpdatesPaneViewModel
    {
        public UpdatesPaneViewModel(FeaturesViewModel featuresViewModel)
        {
        }

        public AntispamUpdaterViewModel AntispamUpdates { get; set; }
        public AntivirusUpdaterViewModel AntivirusUpdates { get; set; }
        public BasesDistributionViewModel BasesDistributionViewModel { get; set; }
        public ProfileCentralizationViewModel ProfileCentralization { get; set; }
    }
}

namespace Ui.Mmc.Implementation.Nodes.Updater.ViewModel
{
    public class BasesUpdateViewModelArguments
    {
        public BasesUpdateViewModelArguments(ChooseFolderDialog chooseFolderDialog, TimePollingDelayedJobExecuter timePollingDelayedJobExecuter, TimeSpan timeSpan, SubsetTypeManager subsetTypeManager, IXmlSerializerProvider xmlSerializerProvider, IAsyncRemoteTaskOperator asyncRemoteTaskOperator, IResourceProvider resourceProvider)
        {
        }
    }
}
