// Stand-in for the maker's Enterprise.Configuration.Subsets.Subsets (not available here): plain.
namespace Enterprise.Configuration.Subsets.Subsets
{
    public class LoggerConfiguration
    {
        public object RelativeLogPath { get; set; }
        public object LogNamePrefix { get; set; }
        public string LogExtensionWithDot { get; set; }
    }
}
