// Stand-in for the maker's Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.Utils (not available here): plain.
using System.ComponentModel;
using System;
using System.Globalization;
using BackupServices.ClientFacade;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Ui.Mmc.Implementation.Controls.Backup.MVVM.ViewModel.Utils
{
    public class ColumnDefinitions
    {
        public ColumnDefinitions(object value, SortDescription sortDescription)
        {
        }
    }

    public class BackupPaneModel
    {
        public BackupPaneModel(string serverName)
        {
        }

        public object Filters { get; set; }
    }

    public class FilteredBackupDataViewModel
    {
        protected FilteredBackupDataViewModel()
        {
        }

        public FilteredBackupDataViewModel(FilteredBackupDataViewModelArguments filteredBackupDataViewModelArguments)
        {
        }

        public void RefreshData()
        {
        }
    }

    public class FilteredBackupDataViewModelArguments
    {
        public FilteredBackupDataViewModelArguments(BackupPaneModel backupPaneModel, ISynchronizationContext synchronizationContext, ColumnDefinitions columnDefinitions, IResourceProvider resourceProvider, SubsetTypeManager subsetTypeManager, Func<IBackupCleanerDialog> backupCleanerDialog, CultureInfo cultureInfo, IComponentIdAwareComponentLogger<BackupNodeEvent> componentIdAwareComponentLogger, JobExecuteQueue jobExecuteQueue, FiltersViewModel filtersViewModel)
        {
        }
    }
}
