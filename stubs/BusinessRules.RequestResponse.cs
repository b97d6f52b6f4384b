// Stand-in for the maker's BusinessRules.RequestResponse (not available here): plain.
namespace BusinessRules.RequestResponse
{
    public interface IRequestResponseHandlerExecutor
    {
    }
}

namespace BusinessRules.RequestResponse
{
    public sealed class RequestResponseHandlerExecutorComposite : IRequestResponseHandlerExecutor
    {
    }
}
