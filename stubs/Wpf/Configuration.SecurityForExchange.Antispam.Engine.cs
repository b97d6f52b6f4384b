// Stand-in for the maker's Configuration.SecurityForExchange.Antispam.Engine (not available here): plain.
using Enterprise.Common.Localizing;

namespace Configuration.SecurityForExchange.Antispam.Engine
{
    public class AntispamBlacklistPermanentColumnSettingsFactory
    {
        public AntispamBlacklistPermanentColumnSettingsFactory(IResourceProvider resourceProvider)
        {
        }

        public object Create()
        {
            return default;
        }
    }

    public class AntispamWhitelistPermanentColumnSettingsFactory
    {
        public AntispamWhitelistPermanentColumnSettingsFactory(IResourceProvider resourceProvider)
        {
        }

        public object Create()
        {
            return default;
        }
    }

    public interface IAntispamBlacklistItem
    {
    }

    public interface IAntispamBlacklistSettings2
    {
    }

    public interface IAntispamBlacklistViewAspectSubset
    {
    }

    public interface IAntispamWhitelistItem
    {
    }

    public interface IAntispamWhitelistSettings2
    {
    }

    public interface IAntispamWhitelistViewAspectSubset
    {
    }
}
