// Stand-in for the maker's Enterprise.Common.AutoTests (not available here): plain; no reactive-tests application runs here.
namespace Enterprise.Common.AutoTests
{
    using Enterprise.Common.Logging.Reactive;

    public sealed class ReactiveEventsProductLoggerStub : IReactiveEventsProductLogger
    {
    }
}
