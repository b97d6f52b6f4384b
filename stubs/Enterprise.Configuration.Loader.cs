// Stand-in for the maker's Enterprise.Configuration.Loader (not available here): plain.
namespace Enterprise.Configuration.Loader
{
    public class ConfigurationLogger
    {
    }
}
