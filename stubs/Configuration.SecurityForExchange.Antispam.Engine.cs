// Stand-in for the maker's Configuration.SecurityForExchange.Antispam.Engine (not available here): plain.
using InterceptorContext.ReloadingBases;

namespace Configuration.SecurityForExchange.Antispam.Engine
{
    public class AntispamEngineLoggingSwitcher
    {
        public AntispamEngineLoggingSwitcher(IEngineReloader engineReloader, string v, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }

        public object LoggerSettings { get; set; }
    }
}
