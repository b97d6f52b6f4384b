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

    public sealed class DeploymentComponent
    {
        public string ComponentId { get; set; }
    }

    public interface IDeploymentInformation
    {
        List<DeploymentComponent> Components { get; set; }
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
    public class ConfigurationDrivenSqlConnectionFactory
    {
        public ConfigurationDrivenSqlConnectionFactory(Func<object> value, int connectionTimeout, ISupportInformationLogger logger, IResourceProvider resourceProvider, IVerboseLogger verboseLogger)
        {
        }
    }

    public class FailoverPartnerResolver<T>
    {
        public FailoverPartnerResolver(IDatabaseConnectionFactory databaseConnectionFactory, IConfigurationManager configurationManager, IDelayedJobExecuter delayedJobExecuter, ISupportInformationLogger supportInformationLogger)
        {
        }
    }
}
