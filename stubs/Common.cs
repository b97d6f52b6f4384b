// Stand-in for the maker's Common (not available here): plain.
using System;
using Common.Dag;
using Enterprise.Common.Services.Wcf;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.DeploymentInformation;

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
        public bool IsMailboxRoleExist { get; set; }
        public bool IsEdgeTransportRoleExist { get; set; }
    }

    public class ExchangeServerIdentityProvider : global::Common.IExchangeServerIdentityProvider
    {
        public ExchangeServerIdentityProvider(IDagClusterWatcher dagClusterWatcher)
        {
        }

        public string ServerIdentifier
        {
            get { return System.Environment.MachineName; }
        }
    }
}

namespace Common
{
    public interface IExchangeServerIdentityProvider
    {
        string ServerIdentifier { get; }
    }
}

namespace Common
{
    public class CurrentWindowsIdentityAuditDataProvider
    {
        public CurrentWindowsIdentityAuditDataProvider(global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager)
        {
        }
    }

    public interface IBasesDistributionSettings
    {
    }

    public enum ProfileSettingsPullingSynchronizerEvents
    {
    }

    public class ReleaseAsIsKeysInitializer
    {
        public ReleaseAsIsKeysInitializer(IConfigurationManager configurationManager, global::Enterprise.Configuration.Persistence.ISubsetTypeManager subsetTypeManager, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, string v)
        {
        }

        public void Initialize()
        {
        }
    }

    public class SqlDatabaseChecker
    {
        public SqlDatabaseChecker(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, ConfigurationDrivenSqlConnectionFactory configurationDrivenSqlConnectionFactory, object value1, object value2, TimeSpan timeSpan)
        {
        }
    }

    public class WatchdogPipelineEndpointDescriber
    {
        private readonly WcfServicePipeSecurityType _securityType;

        public WatchdogPipelineEndpointDescriber(WcfServicePipeSecurityType securityType)
        {
            _securityType = securityType;
        }

        public override string ToString()
        {
            return "pipe " + _securityType;
        }
    }

    public class WcfAuditDataProvider
    {
        public WcfAuditDataProvider(object value)
        {
        }
    }
}
