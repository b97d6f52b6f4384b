// Stand-in for the maker's Configuration.SecurityForExchange.Profiles (not available here): plain.
using Enterprise.Configuration;

namespace Configuration.SecurityForExchange.Profiles
{
    public class ProfileSubsetBasedReportGenerationTaskSettingsCollection : global::System.Collections.ObjectModel.ObservableCollection<global::Configuration.SecurityForExchange.Statistics.IRenviliaReportGenerationTaskScheduleSettingsSubset>, global::Enterprise.Configuration.BatchLoading.IBatchLoadable
    {
        public ProfileSubsetBasedReportGenerationTaskSettingsCollection(string profileName)
        {
        }

        public object ProfilesListSubset { get; set; }
        public object ServerProductInstallationList { get; set; }
        public object ReportGenerationTaskSchedules { get; set; }
    }
}

namespace Configuration.SecurityForExchange.Profiles
{
    public class ProfileConfigurationManager
    {
        public ProfileConfigurationManager(IConfigurationManager configurationManager)
        {
        }
    }
}
