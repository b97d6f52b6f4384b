// Stand-in for the maker's Configuration.SecurityForExchange.ExchangeServer (not available here): plain.
namespace Configuration.SecurityForExchange.ExchangeServer
{
    public class StandaloneServerSubsetBasedReportGenerationTaskSettingsCollection : global::System.Collections.ObjectModel.ObservableCollection<global::Configuration.SecurityForExchange.Statistics.IRenviliaReportGenerationTaskScheduleSettingsSubset>, global::Enterprise.Configuration.BatchLoading.IBatchLoadable
    {
        public object ServerProductInstallationList { get; set; }
        public object ServerProductInstallation { get; set; }
        public object GlobalReportGenerationTaskSchedules { get; set; }
    }
}
