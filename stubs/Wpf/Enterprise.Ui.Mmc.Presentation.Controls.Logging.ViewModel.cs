// Stand-in for the maker's Enterprise.Ui.Mmc.Presentation.Controls.Logging.ViewModel (not available here): plain.
using System;
using System.Collections.Generic;
using Enterprise.Common.Localizing;
using Enterprise.Configuration;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Logging.ViewModel
{
    public class LogFolderViewModel
    {
        public LogFolderViewModel(SubsetTypeManager subsetTypeManager, IResourceProvider resourceProvider, string v)
        {
        }

        public object LoggerSettingsSubset { get; set; }
    }

    public class LoggingViewModel<T>
    {
        public LoggingViewModel(ResourceProviderWithPrefix resourceProviderWithPrefix, IResourceProvider resourceProvider, IEnumerable<string> enumerable, Dictionary<string, string> dictionary)
        {
        }

        public event Action CustomizeLoggingLevelsRequested;
        public object DeploymentInformation { get; set; }
        public object LoggerSettings { get; set; }

        public void OnModelChanged()
        {
        }
    }
}
