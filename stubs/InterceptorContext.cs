// Stand-in for the maker's InterceptorContext (not available here): a small working replacement of the message-processor contracts and of the emergency processor, which answers its fixed filter action.
namespace InterceptorContext
{
    using InterceptorContext.MessageProperties;

    public enum FilterAction
    {
        Pass,
        Block,
        DeferOrRecheck
    }

    public interface IVsapiMessage
    {
    }

    public sealed class MessageContext<TMessage>
    {
        public MessageContext(string contentId, TMessage message)
        {
            ContentId = contentId;
            Message = message;
        }

        public string ContentId { get; }

        public TMessage Message { get; }
    }

    public sealed class AntivirusVsapiProcessorRequest
    {
        public AntivirusVsapiProcessorRequest(string contentId, VsapiMessagePropertySet propertySet)
        {
            ContentId = contentId;
            PropertySet = propertySet;
        }

        public string ContentId { get; }

        public VsapiMessagePropertySet PropertySet { get; }
    }

    public sealed class AntivirusVsapiProcessorResult
    {
        public AntivirusVsapiProcessorResult(FilterAction action, VsapiMessageChangedPropertySet changedPropertySet)
        {
            Action = action;
            ChangedPropertySet = changedPropertySet;
        }

        public FilterAction Action { get; }

        public VsapiMessageChangedPropertySet ChangedPropertySet { get; }
    }

    public interface IAntivirusVsapiProcessor
    {
        AntivirusVsapiProcessorResult Process(AntivirusVsapiProcessorRequest processorRequest);
    }

    /// <summary>Answers every message with the action it was given.</summary>
    public abstract class EmergencyMessageProcessor<TMessage>
    {
        private readonly FilterAction _fallbackObjectAction;

        protected EmergencyMessageProcessor(FilterAction fallbackObjectAction)
        {
            _fallbackObjectAction = fallbackObjectAction;
        }

        protected FilterAction Process(MessageContext<TMessage> messageContext)
        {
            return _fallbackObjectAction;
        }
    }
}

namespace InterceptorContext.MessageProperties
{
    public class VsapiMessagePropertySet : IVsapiMessage
    {
    }

    public sealed class VsapiMessageChangedPropertySet
    {
        public VsapiMessageChangedPropertySet(VsapiMessagePropertySet source)
        {
        }
    }
}

namespace InterceptorContext.FallbackServices
{
    using System;

    /// <summary>The service the interceptor calls (null while none is published) and the processor used when it cannot be called.</summary>
    public sealed class FallbackServiceArguments<TService> where TService : class
    {
        public FallbackServiceArguments(Func<TService> getService, Func<TService> getEmergencyService)
        {
            GetService = getService;
            GetEmergencyService = getEmergencyService;
        }

        public Func<TService> GetService { get; }

        public Func<TService> GetEmergencyService { get; }
    }
}

namespace InterceptorContext.Containers
{
    using System;
    using global::Common.Containers;
    using global::Common.PerformanceCounters;
    using Enterprise.Common.LiteContainer;
    using Enterprise.Common.LiteContainer.EagerInitialization;
    using Enterprise.Common.ServiceInfrastructure;
    using InterceptorContext.FallbackServices;

    /// <summary>The interceptor side of a message processor: the service published for it, else its emergency processor.</summary>
    public abstract class InterceptorContainerBase<TProcessor> : LiteContainerBase where TProcessor : class
    {
        protected InterceptorContainerBase(ILiteContainerContentManager container, IEagerObjectsInitializer eagerObjectsInitializer, string componentName, InterceptorCounterDescriptors counterDescriptors, Func<ILiteContainerContentManager, ILoggerEventsContainer> createLoggerEventsContainer)
            : base(container)
        {
            LoggerEventsContainer = createLoggerEventsContainer(container);
            MessageProcessor = RegisterSingleton(() => CreateFallbackingMessageProcessor(
                new FallbackServiceArguments<TProcessor>(() => (TProcessor)PublishedServicesRegistry.Find(typeof(TProcessor)), CreateEmergencyMessageProcessor)));
        }

        public ILoggerEventsContainer LoggerEventsContainer { get; }

        public Func<TProcessor> MessageProcessor { get; }

        protected abstract TProcessor CreateEmergencyMessageProcessor();

        protected abstract TProcessor CreateFallbackingMessageProcessor(FallbackServiceArguments<TProcessor> arguments);
    }
}

namespace InterceptorContext
{
    public interface IAntivirusTransportProcessor
    {
    }

    public interface IAntispamTransportProcessor
    {
    }
}

namespace InterceptorContext.ContentReputation
{
    public interface IContentReputationService
    {
    }
}

namespace InterceptorContext
{
    public enum FilterActionApplyingEvents
    {
    }

    public interface IAntispamTransportMessage
    {
    }

    public interface IVsapiMessageScanContext
    {
    }

    public class MessageHeadersWriter
    {
    }
}

namespace InterceptorContext
{
    public class GeneralFilterLogger<T>
    {
    }

    public class HeaderWithSignatureBasedFilter<T>
    {
    }

    public class MessageSubjectModifier<T>
    {
    }
}

namespace InterceptorContext
{
    public class AntispamScannerChecker
    {
    }

    public class AntivirusTransportProcessor
    {
    }

    public sealed class AntivirusVsapiFallbackProcessor : IAntivirusVsapiProcessor
    {
        private readonly FallbackServices.FallbackServiceArguments<IAntivirusVsapiProcessor> _arguments;

        public AntivirusVsapiFallbackProcessor(FallbackServices.FallbackServiceArguments<IAntivirusVsapiProcessor> arguments)
        {
            _arguments = arguments;
        }

        public AntivirusVsapiProcessorResult Process(AntivirusVsapiProcessorRequest processorRequest)
        {
            var service = _arguments.GetService();
            if (service != null)
            {
                try
                {
                    return service.Process(processorRequest);
                }
                catch (System.Exception)
                {
                }
            }
            return _arguments.GetEmergencyService().Process(processorRequest);
        }
    }

    public class ContentReputationService
    {
    }

    public class ContentReputationStatisticsProvider
    {
    }

    public class FilterActionReactiveLogger
    {
    }

    public class FullMachineNameProvider
    {
    }

    public enum InterceptorEvents
    {
    }

    public class LogsArchivingDaemon
    {
    }

    public class LogsFolderCleanupDaemon
    {
    }

    public class LogsFolderCleanuper
    {
    }

    public class LogsFolderPathProvider
    {
    }

    public enum LogsHandlingEvents
    {
    }

    public class MessageProcessingResultLogger
    {
    }

    public class NewHeaderNames
    {
    }

    public class ProductFeaturesFunctionalityChecker
    {
    }

    public class PublicFolderListProvider
    {
    }

    public class PublicFolderListProviderStub
    {
    }

    public class VsapiAttachmentContentFactory
    {
    }

    public class VsapiBodyContentFactory
    {
    }

    public class VsapiMessageContentReplacer
    {
    }
}
