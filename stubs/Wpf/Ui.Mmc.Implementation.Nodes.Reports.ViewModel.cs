// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.Reports.ViewModel (not available here): plain.
using Common.Containers;
using Common.Services;
using Configuration.SecurityForExchange.Statistics;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common;
using Enterprise.Configuration.Editing;
using Enterprise.Configuration.Validation;
using Enterprise.Configuration;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Controls.Reports.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.ResultPane;
using Enterprise.Ui.Mmc.Presentation.UiDataBinding;
using System.Collections.ObjectModel;
using System;
using Ui.Mmc.Implementation.AsyncBatchRemoteOperations;

namespace Ui.Mmc.Implementation.Nodes.Reports.ViewModel
{
    public class ServerTimeProviderFactory
    {
        public ServerTimeProviderFactory(ICurrentTimeProvider currentTimeProvider, ReportsSettingsContainer reportsSettingsContainer)
        {
        }
    }

    public class DistributedReportBrowser
    {
        public DistributedReportBrowser(IProviderFactory serviceProviderFactory)
        {
        }
    }

    public class GeneratedReportListViewModelArguments
    {
        public GeneratedReportListViewModelArguments(IResourceProvider resourceProvider, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, AsyncBatchRemoteOperationsPerformer asyncBatchRemoteOperationsPerformer, IReportPresenter reportPresenter, DistributedReportBrowser distributedReportBrowser, IRemoteConfigurationManagerFactory remoteConfigurationManagerFactory, IResultPaneRefreshingManager resultPaneRefreshingManager, SilentableSaveFileDialogAdapter silentableSaveFileDialogAdapter, SilentableConfirmationRequester silentableConfirmationRequester, ReportDateTimeFormatter reportDateTimeFormatter, IComponentIdAwareComponentLogger<ReportsNodeEvent> componentIdAwareComponentLogger, ICurrentTimeProvider currentTimeProvider, object formatProvider)
        {
        }
    }

    public class GeneratedReportListViewModelBase
    {
    }

    public interface IReportFullNameGenerator
    {
    }

    public class ProfileGeneratedReportListViewModel : GeneratedReportListViewModelBase, global::Enterprise.Configuration.BatchLoading.IBatchLoadable
    {
        public ProfileGeneratedReportListViewModel(GeneratedReportListViewModelArguments generatedReportListViewModelArguments, string profileName)
        {
        }

        public object ServerProductInstallationList { get; set; }
        public object ProfilesListSubset { get; set; }
    }

    public class QuickReportGeneratingPropertiesViewModelBase
    {
    }

    public class ReportAreaViewModel : global::Enterprise.Configuration.BatchLoading.IBatchLoadable
    {
        public ReportAreaViewModel(IResourceProvider resourceProvider)
        {
        }

        public object ProfilesListSubset { get; set; }
        public object ProfileCentralizationSubset { get; set; }
        public object ServerProductInstallationList { get; set; }
    }

    public class ReportGeneratingTaskSettingsRequester
    {
        public ReportGeneratingTaskSettingsRequester(ReportGeneratingTaskSettingsViewModelFactoryBase reportGeneratingTaskSettingsViewModelFactoryBase, object value, DataEditDialogPresenter dataEditDialogPresenter)
        {
        }
    }

    public class ReportGeneratingTaskSettingsViewModelBase
    {
    }

    public abstract class ReportGeneratingTaskSettingsViewModelFactoryBase
    {
        protected ReportGeneratingTaskSettingsViewModelFactoryBase(ISubsetValidator validator, ICurrentTimeProvider currentTimeProvider, ProfileCentralizationViewModel profileCentralization, IEmailConfigurationProvider emailConfigurationProvider, EmailConfigurationWarningViewModel emailConfigurationWarningViewModel)
        {
            Validator = validator;
            CurrentTimeProvider = currentTimeProvider;
            ProfileCentralization = profileCentralization;
            EmailConfigurationProvider = emailConfigurationProvider;
            EmailConfigurationWarningViewModel = emailConfigurationWarningViewModel;
        }

        protected ISubsetValidator Validator { get; }

        protected ICurrentTimeProvider CurrentTimeProvider { get; }

        protected ProfileCentralizationViewModel ProfileCentralization { get; }

        protected IEmailConfigurationProvider EmailConfigurationProvider { get; }

        protected EmailConfigurationWarningViewModel EmailConfigurationWarningViewModel { get; }

        public abstract ReportGeneratingTaskSettingsViewModelBase Create(ReportGenerationTaskSettings settings);
    }

    public class ReportGeneratingTimeFrameViewModel
    {
        public ReportGeneratingTimeFrameViewModel(ICurrentTimeProvider currentTimeProvider)
        {
        }
    }

    public class ReportGenerationTaskSettings
    {
    }

    public class ReportTypeAndDetalizationViewModel : global::Enterprise.Configuration.BatchLoading.IBatchLoadable
    {
        public ReportTypeAndDetalizationViewModel(IResourceProvider resourceProvider)
        {
        }

        public object DeploymentInformation { get; set; }
    }

    public class ReportViewModelArguments
    {
        public ReportViewModelArguments(IReportPresenter reportPresenter, ReportGenerationTaskListViewModel reportGenerationTaskListViewModel, GeneratedReportListViewModelBase generatedReportListViewModelBase, ReportGeneratingPropertiesRequester reportGeneratingPropertiesRequester, IProviderFactory serviceProviderFactory)
        {
        }
    }

    public enum ReportsNodeEvent
    {
    }

    public class ReportsViewModel
    {
        public ReportsViewModel(ReportViewModelArguments reportViewModelArguments, Action value)
        {
        }
    }
}

namespace Ui.Mmc.Implementation.Nodes.Reports.ViewModel
{
    public class ProfileQuickReportGeneratingPropertiesViewModel : global::Ui.Mmc.Implementation.Nodes.Reports.ViewModel.QuickReportGeneratingPropertiesViewModelBase
    {
        public ProfileQuickReportGeneratingPropertiesViewModel(QuickReportGeneratingPropertiesViewModelArguments quickReportGeneratingPropertiesViewModelArguments, ReportAreaViewModel reportAreaViewModel)
        {
        }
    }

    public class ProfileReportGeneratingTaskSettingsViewModel : global::Ui.Mmc.Implementation.Nodes.Reports.ViewModel.ReportGeneratingTaskSettingsViewModelBase
    {
        public ProfileReportGeneratingTaskSettingsViewModel(ReportGenerationTaskSettings settings, ReportGeneratingTaskSettingsViewModelArguments reportGeneratingTaskSettingsViewModelArguments, ReportAreaViewModel reportArea)
        {
        }
    }

    public class QuickReportGeneratingPropertiesViewModelArguments
    {
        public QuickReportGeneratingPropertiesViewModelArguments(ReportTypeAndDetalizationViewModel reportTypeAndDetalizationViewModel, ReportGeneratingTimeFrameViewModel reportGeneratingTimeFrameViewModel, IReportFullNameGenerator reportFullNameGenerator, ProfileCentralizationViewModel profileCentralizationViewModel, ICurrentTimeProvider currentTimeProvider)
        {
        }
    }

    public class ReportFullNameGenerator : global::Ui.Mmc.Implementation.Nodes.Reports.ViewModel.IReportFullNameGenerator
    {
        public ReportFullNameGenerator(IResourceProvider resourceProvider)
        {
        }
    }

    public class ReportGeneratingPropertiesRequester
    {
        public ReportGeneratingPropertiesRequester(QuickReportGeneratingPropertiesViewModelBase quickReportGeneratingPropertiesViewModelBase, object value, IDataEditDialogPresenter dataEditDialogPresenter)
        {
        }
    }

    public class ReportGeneratingTaskSettingsViewModelArguments
    {
        public ReportGeneratingTaskSettingsViewModelArguments(object validator, ReportTypeAndDetalizationViewModel reportTypeAndDetalization, ICurrentTimeProvider currentTimeProvider, object profileCentralization, EmailConfigurationWarningViewModel emailConfigurationWarningViewModel, object emailConfigurationProvider)
        {
        }
    }

    public class ReportGenerationTaskListViewModel
    {
        public ReportGenerationTaskListViewModel(ReportGenerationTaskListViewModelArguments reportGenerationTaskListViewModelArguments)
        {
        }
    }

    public class ReportGenerationTaskListViewModelArguments
    {
        public ReportGenerationTaskListViewModelArguments(ObservableCollection<IRenviliaReportGenerationTaskScheduleSettingsSubset> renviliaReportGenerationTaskScheduleSettingsSubsets, ReportDateTimeFormatter reportDateTimeFormatter, ReportGeneratingTaskSettingsRequester reportGeneratingTaskSettingsRequester, SubsetTypeManager subsetTypeManager, TrackableAsyncOperationPerformer trackableAsyncOperationPerformer, IProviderFactory providerFactory, IResultPaneRefreshingManager resultPaneRefreshingManager, SilentableConfirmationRequester silentableConfirmationRequester, IReportPresenter reportPresenter, IRemoteConfigurationManagerFactory remoteConfigurationManagerFactory, IComponentLogger<ReportViewModelEvents> componentLogger, object v, ServerTimeProviderFactory serverTimeProviderFactory, ReportsSettingsContainer reportsSettingsContainer)
        {
        }
    }

    public enum ReportViewModelEvents
    {
    }

    public class ServerQuickReportGeneratingPropertiesViewModel : global::Ui.Mmc.Implementation.Nodes.Reports.ViewModel.QuickReportGeneratingPropertiesViewModelBase
    {
        public ServerQuickReportGeneratingPropertiesViewModel(QuickReportGeneratingPropertiesViewModelArguments quickReportGeneratingPropertiesViewModelArguments, string serverName)
        {
        }
    }

    public class ServerReportGeneratingTaskSettingsViewModel : global::Ui.Mmc.Implementation.Nodes.Reports.ViewModel.ReportGeneratingTaskSettingsViewModelBase
    {
        public ServerReportGeneratingTaskSettingsViewModel(ReportGenerationTaskSettings settings, ReportGeneratingTaskSettingsViewModelArguments reportGeneratingTaskSettingsViewModelArguments, Func<string> value)
        {
        }
    }
}
