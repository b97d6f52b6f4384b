// Stand-in for the maker's Enterprise.Configuration.DefaultValues (not available here): plain.
namespace Enterprise.Configuration.DefaultValues
{
    public class CreateDefaultRootPaneConfigurationCommand
    {
        public CreateDefaultRootPaneConfigurationCommand(ConfigurationManager configurationManager)
        {
        }
    }
}
