// Stand-in for the maker's Configuration.SecurityForExchange.Antispam.Engine (not available here): plain.
namespace Configuration.SecurityForExchange.Antispam.Engine
{
    public class AntispamEngineLoggingSwitcher
    {
    }
}
