// Stand-in for the maker's Enterprise.Common.AutoTests (not available here): plain; no reactive-tests application runs here.
namespace Enterprise.Common.AutoTests
{
    using Enterprise.Common.Logging.Reactive;

    public interface IReactiveTestsApplicationFacadeProvider
    {
        global::Enterprise.Common.Logging.Reactive.IEventRiser ReactiveTestsApplicationFacade { get; }
    }

    public sealed class ReactiveTestsApplicationFacadeProviderStub : IReactiveTestsApplicationFacadeProvider
    {
        public global::Enterprise.Common.Logging.Reactive.IEventRiser ReactiveTestsApplicationFacade
        {
            get { return new EventRiserStub(); }
        }

        private sealed class EventRiserStub : IEventRiser
        {
        }
    }

    public sealed class ReactiveEventsProductLoggerStub : IReactiveEventsProductLogger
    {
    }
}
