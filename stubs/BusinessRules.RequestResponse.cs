// Stand-in for the maker's BusinessRules.RequestResponse (not available here): plain.
namespace BusinessRules.RequestResponse
{
    public interface IRequestResponseHandlerExecutor
    {
    }
}
