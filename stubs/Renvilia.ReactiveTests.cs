// Stand-in for the reactive-tests harness's Renvilia.ReactiveTests (not available here): plain.
namespace Renvilia.ReactiveTests
{
    public interface IStatefulTestFacade
    {
    }
}
