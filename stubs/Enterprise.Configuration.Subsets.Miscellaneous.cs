// Stand-in for the maker's Enterprise.Configuration.Subsets.Miscellaneous (not available here): the subset interfaces, served by the configuration's property bag.
namespace Enterprise.Configuration.Subsets.Miscellaneous
{
    using Enterprise.Configuration.SubsetTraits;

    [FileStoredSubsetTrait]
    public interface IDebuggingSettings
    {
        bool UseLastInstallationData { get; set; }
        bool IsDebugModeEnabled { get; set; }
    }

    public interface IProxySettings2
    {
    }

    public interface IProxyAuthenticationLoginSubset
    {
    }

    public interface IProxyAuthenticationPasswordSubset
    {
    }

    public sealed class ProxySettings
    {
    }

    public static class ProxySettingsFactory
    {
        public static ProxySettings Create(IConfigurationManager configurationManager, bool useDefaultCredentials)
        {
            return new ProxySettings();
        }
    }
}
