// Stand-in for the maker's Enterprise.Configuration (not available here): plain.
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Ui.Mmc.Presentation.ActiveDirectory;
using Enterprise.Ui.Mmc.Presentation.AttachedBehaviour.AttachedEvents;
using Enterprise.Ui.Mmc.Presentation.Services;
using Enterprise.Ui.Mmc.Presentation.UiDataBinding;
using System.Collections.Generic;
using System;
using Ui.Mmc.Implementation.Controls.AdObjectsEditableList;
using Enterprise.Ui.Mmc.Presentation.Dialogs;

namespace Enterprise.Configuration
{
    public class ActiveDirectoryUserNamePicker : global::Enterprise.Common.ActingUser.IUserNameRequester
    {
        public ActiveDirectoryUserNamePicker(IAdObjectPicker adObjectPicker)
        {
        }
    }

    public class JobExecuterWithSynchronizationContext : global::Enterprise.Ui.Mmc.Presentation.Services.IUiJobExecuter
    {
        public JobExecuterWithSynchronizationContext(ISynchronizationContext synchronizationContext)
        {
        }
    }

    public class DagMembersEnumerator
    {
        public DagMembersEnumerator(IConfigurationManager configurationManager)
        {
        }

        public IEnumerable<string> ListMembersOfDagCluster(string dagClusterName)
        {
            return Array.Empty<string>();
        }
    }

    public interface IConfirmationRequester
    {
    }

    public class ProfileCentralizationViewModel
    {
        public object ProfileCentralization { get; set; }
        public ProfileEnvironment ProfileEnvironment { get; set; } = new ProfileEnvironment();
    }

    public class RenviliaEmailConfigurationProvider : global::Enterprise.Configuration.Validation.IEmailConfigurationProvider
    {
        public object EmailSendingSettings { get; set; }
    }
}

namespace Enterprise.Configuration
{
    public class ColumnDefinitionsFactory
    {
        public ColumnDefinitionsFactory(IConfigurationManager configurationManager)
        {
        }

        public object CreateColumnDefinitions<T>(object v)
        {
            return default;
        }
    }

    public class KeywordsEditor
    {
        public KeywordsEditor(IResourceProvider resourceProvider, IDataEditDialogPresenter dataEditDialogPresenter, object value, SubsetEditableListViewModelParameters subsetEditableListViewModelParameters, SubsetTypeManager subsetTypeManager)
        {
        }
    }

    public class PeriodicTriggerer
    {
        public PeriodicTriggerer(IDelayedJobExecuter delayedJobExecuter, IUiJobExecuter uiJobExecuter, IContentPresenterEventSource contentPresenterEventSource)
        {
        }
    }

    public class ResourceProviderWithPrefix
    {
        public ResourceProviderWithPrefix(string v, IResourceProvider resourceProvider)
        {
        }
    }
}

namespace Enterprise.Configuration
{
    public class ConfirmationRequester : global::Enterprise.Configuration.Validation.SilentableConfirmationRequester
    {
        public ConfirmationRequester(DialogPresenter dialogPresenter, IResourceProvider resourceProvider) : base(dialogPresenter, resourceProvider)
        {
        }
    }

}

namespace Enterprise.Configuration
{
    public class EmptyConfigurationLogger : global::Enterprise.Configuration.Loader.ConfigurationLogger
    {
    }

    public class FinishMessage : global::System.Windows.Controls.UserControl
    {
    }

    public class IntermediateControl : global::System.Windows.Controls.UserControl
    {
    }

    public class KsnSettings : global::System.Windows.Controls.UserControl
    {
    }

    public class Message : global::System.Windows.Controls.UserControl
    {
    }

    public class ProxyParameters : global::System.Windows.Controls.UserControl
    {
    }
}
