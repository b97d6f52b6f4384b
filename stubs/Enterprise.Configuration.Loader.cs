// Stand-in for the maker's Enterprise.Configuration.Loader (not available here): plain.
using Enterprise.Common.Localizing;

namespace Enterprise.Configuration.Loader
{
    public class ConfigurationLogger
    {
        protected ConfigurationLogger()
        {
        }

        public ConfigurationLogger(global::Enterprise.Common.Logging.IComponentLogger componentLogger, IResourceProvider resourceProvider)
        {
        }
    }
}
