// Stand-in for the maker's Enterprise.Logging.ComponentLogging (not available here): plain.
namespace Enterprise.Logging.ComponentLogging
{
    public interface IComponentInformation
    {
        string ComponentId { get; set; }
    }
}
