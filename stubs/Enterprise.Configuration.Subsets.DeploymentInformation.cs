// Stand-in for the maker's Enterprise.Configuration.Subsets.DeploymentInformation (not available here): the subset interfaces, served by the configuration's property bag.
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
    }

    public class FailoverPartnerResolver<T>
    {
    }
}
