// Stand-in for the maker's Enterprise.Configuration.Subsets.DeploymentInformation (not available here): the subset interfaces, served by the configuration's property bag.
using System;
using Enterprise.Common.DatabaseAccess;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using ExchangeWebServicesMailSender;

namespace Enterprise.Configuration.Subsets.DeploymentInformation
{
    using System.Collections.Generic;

    public interface IDeploymentInformation
    {
        List<global::Enterprise.Logging.ComponentLogging.IComponentInformation> Components { get; set; }
    }
}

namespace Enterprise.Configuration.Subsets.DeploymentInformation
{
    public interface IBackendDatabaseConfiguration2
    {
    }
}

namespace Enterprise.Configuration.Subsets.DeploymentInformation
{
    public class ConfigurationDrivenSqlConnectionFactory : global::Enterprise.Common.DatabaseAccess.IDatabaseConnectionFactory
    {
        public ConfigurationDrivenSqlConnectionFactory(Func<object> value, int connectionTimeout, ISupportInformationLogger logger, IResourceProvider resourceProvider, IVerboseLogger verboseLogger)
        {
        }

        // No database server here: the product's SQL back end is not rebuilt.
        public System.Data.Common.DbConnection GetConnection()
        {
            throw new NotSupportedException("No SQL server in this stand-in.");
        }
    }

    public class FailoverPartnerResolver<T>
    {
        public FailoverPartnerResolver(IDatabaseConnectionFactory databaseConnectionFactory, IConfigurationManager configurationManager, IDelayedJobExecuter delayedJobExecuter, ISupportInformationLogger supportInformationLogger)
        {
        }
    }
}
