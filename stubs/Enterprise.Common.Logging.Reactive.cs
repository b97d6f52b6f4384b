// Stand-in for the maker's Enterprise.Common.Logging.Reactive (not available here): the reactive-tests loggers write to standard output like every logger; the reactive-tests hooks are plain.
using Enterprise.Configuration;

namespace Enterprise.Common.Logging.Reactive
{
    using Enterprise.Logging;

    public interface IReactiveTestsApplicationFacade : IEventRiser
    {
    }

    public interface IReactiveTestsApplicationFacadeProvider
    {
        IReactiveTestsApplicationFacade ReactiveTestsApplicationFacade { get; }
    }

    public sealed class ReactiveTestsApplicationFacadeProviderStub : IReactiveTestsApplicationFacadeProvider
    {
        public IReactiveTestsApplicationFacade ReactiveTestsApplicationFacade
        {
            get { return new EventRiserStub(); }
        }

        private sealed class EventRiserStub : IReactiveTestsApplicationFacade
        {
        }
    }

    public interface IReactiveEventsProductLogger
    {
    }

    public interface IEventRiser
    {
    }

    public interface IReactiveEventPublisher<T> where T : struct
    {
    }

    public interface IReactiveTestsEventPublisherFactory
    {
        IReactiveEventPublisher<T> Create<T>(string componentName, IReactiveEventsProductLogger productLogger) where T : struct;
    }

    public sealed class ReactiveTestsComponentLoggerAdapter<T> where T : struct
    {
        public ReactiveTestsComponentLoggerAdapter(IEventRiser eventRiser, string componentName)
        {
        }
    }

    public sealed class ReactiveTestsUntypedComponentLogger<T> : ComponentLogger<T> where T : struct
    {
        public ReactiveTestsUntypedComponentLogger(IReactiveEventsProductLogger productLogger, string componentName, ReactiveTestsComponentLoggerAdapter<T> adapter)
            : base(componentName)
        {
        }
    }

    public sealed class ReactiveTestsComponentLogger<T> : ComponentLogger<T> where T : struct
    {
        public ReactiveTestsComponentLogger(global::Enterprise.Common.Logging.IComponentLogger componentLogger, IEventRiser eventRiser, string componentName)
            : base(componentName)
        {
        }
    }
}

namespace Enterprise.Common.Logging.Reactive
{
    public class AlwaysLoggingReactiveEventsProductLogger : global::Enterprise.Common.Logging.Reactive.IReactiveEventsProductLogger
    {
        public AlwaysLoggingReactiveEventsProductLogger(SupportInformationLoggerAdapter supportInformationLoggerAdapter)
        {
        }
    }

    public class EmptyReactiveEventPublisher<T> : global::Enterprise.Common.Logging.Reactive.IReactiveEventPublisher<T> where T : struct
    {
    }
}
