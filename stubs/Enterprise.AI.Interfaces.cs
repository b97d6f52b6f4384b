// Stand-in for the maker's Enterprise.AI.Interfaces (not available here): plain.
namespace Enterprise.AI.Interfaces
{
    public class InfrastructureConfig
    {
    }
}
