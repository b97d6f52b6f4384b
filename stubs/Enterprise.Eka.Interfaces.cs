// Stand-in for the maker's Enterprise.Eka.Interfaces (not available here): plain; the engines' infrastructure is not here.
namespace Enterprise.Eka.Interfaces
{
    public interface IInfrastructureFacade
    {
    }

    public sealed class InfrastructureFacade : IInfrastructureFacade
    {
    }
}
