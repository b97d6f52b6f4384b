// Stand-in for the maker's Common (not available here): plain.
namespace Common
{
    public static class Constants
    {
        public const string UpdaterApplicationName = "Updater";

        public static readonly string[] AntispamUpdatedComponents = { "Antispam" };

        public static readonly string[] AntiphishingUpdatedComponents = { "Antiphishing" };

        public static readonly string[] AntivirusUpdatedComponents = { "Antivirus" };
    }
}

namespace Common
{
    public class ExchangeRolesProvider
    {
    }

    public class ExchangeServerIdentityProvider
    {
    }
}

namespace Common
{
    public interface IExchangeServerIdentityProvider
    {
    }
}

namespace Common
{
    public class CurrentWindowsIdentityAuditDataProvider
    {
    }

    public interface IBasesDistributionSettings
    {
    }

    public enum ProfileSettingsPullingSynchronizerEvents
    {
    }

    public class ReleaseAsIsKeysInitializer
    {
    }

    public class SqlDatabaseChecker
    {
    }

    public class WatchdogPipelineEndpointDescriber
    {
    }

    public class WcfAuditDataProvider
    {
    }
}
