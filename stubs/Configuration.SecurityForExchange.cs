// Stand-in for the maker's Configuration.SecurityForExchange (not available here): the product's deployment subset, served by the configuration's property bag, and its component check.

namespace Configuration.SecurityForExchange
{
    using System.Linq;
    using Enterprise.Configuration.Subsets.DeploymentInformation;

    public interface IRenviliaDeploymentInformation : IDeploymentInformation
    {
        bool IsEdge { get; set; }
    }

    public static class DeploymentInformationExtension
    {
        public static bool IsComponentInstalled(this IDeploymentInformation deploymentInformation, string componentId)
        {
            return deploymentInformation.Components.Any(component => component.ComponentId == componentId);
        }
    }
}

namespace Configuration.SecurityForExchange
{
    public static class ServerNameProvider
    {
        public static string ServerName { get; set; }
    }

    public static class TextFormatterFactory
    {
        public static object CreateOrdinalProductLogFormatter()
        {
            return default;
        }
    }
}
