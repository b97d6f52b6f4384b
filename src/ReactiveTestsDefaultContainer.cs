/*
 * Sets up the factories behind reactive-test logging and event publishing, with stub or empty
 * defaults, and then hands itself to an optional loader. The logger-building methods resolve these
 * factories at call time, so later changes to the settable properties show up in loggers built
 * afterwards. The product logger falls back to a stub when the caller passes none.
 */
namespace Renvilia.Containers
{
    using System;
    using System.Collections.Generic;
    using Common.Containers;
    using Enterprise.Common;
    using Enterprise.Common.AutoTests;
    using Enterprise.Common.Logging;
    using Enterprise.Common.Logging.Reactive;
    using Enterprise.Common.LiteContainer;
    using Renvilia.ReactiveTests;

    public sealed class ReactiveTestsDefaultContainer : LiteContainerBase
    {
        /// <summary>
        /// Holds either the caller's factory or a stub factory, and is never null after
        /// construction.
        /// </summary>
        private readonly Func<IReactiveEventsProductLogger> _reactiveEventsProductLogger;

        public ReactiveTestsDefaultContainer(
            ILiteContainerContentManager container,
            [NullIsOk] Func<IReactiveEventsProductLogger> reactiveEventsProductLogger = null)
            : base(container)
        {
            // A null argument is accepted and replaced here, so the methods below can call the
            // factory without a null check.
            _reactiveEventsProductLogger = reactiveEventsProductLogger ?? (() => new ReactiveEventsProductLoggerStub());

            ReactiveTestsApplicationFacadeProvider = RegisterSingleton<IReactiveTestsApplicationFacadeProvider>(() => new ReactiveTestsApplicationFacadeProviderStub());
            ReactiveTestsEventPublisherFactory = RegisterSingleton<IReactiveTestsEventPublisherFactory>(() => new Common.Logging.EmptyReactiveTestsEventPublisherFactory());
            // Starts empty; entries can only be added through the returned list, because the
            // property has no setter.
            StatefulTestFacades = new List<Func<IStatefulTestFacade>>();

            // Runs last, after every default is assigned, so the loader receives the container in
            // a fully set-up state.
            OptionalContainerLoader.Load("Renvilia.Containers.ReactiveTests.Optional.ReactiveTestsOptionalContainer", this.Container, this);
        }

        public Func<IReactiveTestsApplicationFacadeProvider> ReactiveTestsApplicationFacadeProvider { get; set; }

        /// <summary>
        /// Outside code can assign this factory but cannot read it; only CreateObjectLogger uses
        /// it.
        /// </summary>
        public Func<IReactiveTestsEventPublisherFactory> ReactiveTestsEventPublisherFactory { private get; set; }
        
        public List<Func<IStatefulTestFacade>> StatefulTestFacades { get; }

        public IReactiveEventPublisher<T> CreateObjectLogger<T>(string componentName) where T : struct
        {
            // Both factories are invoked on each call, so every publisher gets the product logger
            // current at that moment.
            return ReactiveTestsEventPublisherFactory().Create<T>(componentName, _reactiveEventsProductLogger());
        }

        public IComponentIdAwareComponentLogger<T> CreateReactiveTestsComponentLogger<T>(string componentName) where T : struct
        {
            // Wraps the product logger and an adapter that forwards to the facade from
            // ReactiveTestsApplicationFacadeProvider, both looked up on this call.
            return new Enterprise.Common.Logging.Reactive.ReactiveTestsUntypedComponentLogger<T>(
                _reactiveEventsProductLogger(),
                componentName,
                new ReactiveTestsComponentLoggerAdapter<T>(ReactiveTestsApplicationFacadeProvider().ReactiveTestsApplicationFacade, componentName));
        }

        public IComponentIdAwareComponentLogger<T> CreateTypedReactiveTestsComponentLogger<T>(string componentName, IComponentLogger<T> componentLogger) where T : struct
        {
            // Unlike the untyped variant, this wraps the caller's componentLogger and does not use
            // the product logger.
            return new ReactiveTestsComponentLogger<T>(
                componentLogger,
                ReactiveTestsApplicationFacadeProvider().ReactiveTestsApplicationFacade,
                componentName);
        }
    }
}
