// Stand-in for the maker's Enterprise.Common.Scanning (not available here): plain.
using BusinessRules.Antispam;

namespace Enterprise.Common.Scanning
{
    public interface IEngineStatusProvider
    {
    }

    public class MessagePclModifier
    {
        public MessagePclModifier(AntispamConfigurationProvider antispamConfigurationProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }
}
