// Stand-in for the maker's InterceptorContext.Containers (not available here): plain.
namespace InterceptorContext.Containers
{
    public class EmptyMessageProcessingResultLogger
    {
    }
}
