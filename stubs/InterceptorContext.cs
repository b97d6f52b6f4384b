// Stand-in for the maker's InterceptorContext (not available here): a small working replacement of the message-processor contracts and of the emergency processor, which answers its fixed filter action.
using BusinessRules.Antispam;
using BusinessRules.Antispam.ContentReputation;
using BusinessRules.Antispam.OnScanActions;
using BusinessRules.Antispam.Statistics;
using BusinessRules.Antivirus;
using BusinessRules.Antivirus.Vsapi;
using Common.ShutdownStatus;
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Services.ServiceProcessManagement;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets;
using Enterprise.Logging;
using Enterprise.Statistics.Schema;
using InterceptorContext.Containers;

namespace InterceptorContext
{
    using InterceptorContext.MessageProperties;

    public enum FilterAction
    {
        Pass,
        Block,
        DeferOrRecheck,
        PassThrough,
        Accept
    }

    public interface IVsapiMessage
    {
    }

    public sealed class MessageContext<TMessage>
    {
        public MessageContext(string contentId, TMessage message)
        {
        }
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
            // The changed property set is dropped and only the action is kept.
            Action = action;
        }

        public FilterAction Action { get; }
    }

    public interface IAntivirusVsapiProcessor
    {
        AntivirusVsapiProcessorResult Process(AntivirusVsapiProcessorRequest processorRequest);
    }

    /// <summary>Answers every message with the action it was given.</summary>
    public abstract class EmergencyMessageProcessor<TMessage> : global::Enterprise.Common.Services.ServiceProcessManagement.IMessageProcessor<TMessage>
    {
        private readonly FilterAction _fallbackObjectAction;

        protected EmergencyMessageProcessor(FilterAction fallbackObjectAction)
        {
            _fallbackObjectAction = fallbackObjectAction;
        }

        protected FilterAction Process(MessageContext<TMessage> messageContext)
        {
            // The message context is never read, so every message gets the action fixed at
            // construction.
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
            // The lookup lambda runs on each GetService call rather than once here, so it reflects
            // whatever is published at that moment. The cast throws InvalidCastException if the
            // found object is not a TProcessor.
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
        public MessageHeadersWriter(global::Enterprise.Common.Localizing.IResourceProvider newHeaderNames)
        {
        }

        public MessageHeadersWriter(IResourceProvider resourceProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }
}

namespace InterceptorContext
{
    public class GeneralFilterLogger<T>
    {
        public GeneralFilterLogger(ICurrentTimeProvider currentTimeProvider, object value, ISupportInformationLogger supportInformationLogger)
        {
        }
    }

    public class HeaderWithSignatureBasedFilter<T>
    {
        public HeaderWithSignatureBasedFilter(SignatureHeadersValidator signatureHeadersValidator, object value, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, GeneralFilterLogger<IAntivirusTransportMessage> generalFilterLogger)
        {
        }

        public HeaderWithSignatureBasedFilter(SignatureHeadersValidator signatureHeadersValidator, string v, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, GeneralFilterLogger<IAntispamTransportMessage> generalFilterLogger)
        {
        }
    }

    public class MessageSubjectModifier
    {
        public MessageSubjectModifier(global::BusinessRules.Antivirus.TransportAntivirusSettings transportAntivirusSettings, global::BusinessRules.Scanning.AcceptedDomains.IAcceptedDomainsProvider acceptedDomainsProvider)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }

    public class MessageSubjectModifier<T>
    {
        public MessageSubjectModifier(AntispamConfigurationProvider antispamConfigurationProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }
}

namespace InterceptorContext
{
    public class AntispamScannerChecker : global::Common.Configuration.Diagnostics.IModuleChecker
    {
        public AntispamScannerChecker(System.Func<AntispamScannerBasesSmokeTester> value, IResourceProvider resourceProvider, global::Enterprise.Common.Logging.IComponentLogger componentLogger, object v)
        {
        }
    }

    public class AntivirusTransportProcessor : global::InterceptorContext.IAntivirusTransportProcessor
    {
        public AntivirusTransportProcessor(IMessageProcessor<IAntivirusTransportMessage> messageProcessor, IReactiveEventPublisher<InterceptorEvents> emptyReactiveEventPublisher, object v, EmptyMessageProcessingResultLogger emptyMessageProcessingResultLogger)
        {
        }
    }

    public class ContentReputationService : global::BusinessRules.Antispam.ContentReputation.IContentReputationServiceImplementation
    {
        public ContentReputationService(IContentReputationQuarantineRegistry contentReputationQuarantineRegistry, AntispamStatisticsWriter antispamStatisticsWriter, IContentReputationSwitcher contentReputationSwitcher)
        {
        }

        public System.TimeSpan DeferPeriod { get; set; }
        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }

    public class ContentReputationStatisticsProvider : global::Common.Dashboard.IContentReputationStatisticsProvider
    {
        public ContentReputationStatisticsProvider(IContentReputationQuarantineRegistry contentReputationQuarantineRegistry, IStatisticsDataLoader statisticsDataLoader, ICurrentTimeProvider currentTimeProvider, string v, object antispamDeferredStatisticsSchema)
        {
        }
    }

    public class FilterActionReactiveLogger
    {
        public FilterActionReactiveLogger(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }

    public class FullMachineNameProvider
    {
    }

    public enum InterceptorEvents
    {
    }

    public class LogsArchivingDaemon
    {
        public LogsArchivingDaemon(IDelayedJobExecuter delayedJobExecuter, OutprocLogArchiver outprocLogArchiver, LogsFolderPathProvider logsFolderPathProvider, ISupportInformationLogger supportInformationLogger, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger1, System.TimeSpan timeSpan, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger2)
        {
        }
    }

    public class LogsFolderCleanupDaemon
    {
        public LogsFolderCleanupDaemon(IDelayedJobExecuter jobExecuter, LogsFolderCleanuper logsCleanuper, LogsFolderPathProvider logsFolderPathProvider, ISupportInformationLogger supportInformationLogger, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger1, System.TimeSpan timeSpan, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger2)
        {
        }
    }

    public class LogsFolderCleanuper
    {
        public LogsFolderCleanuper(System.Func<int> value, ICurrentTimeProvider currentTimeProvider, object v)
        {
        }
    }

    public class LogsFolderPathProvider
    {
        public LogsFolderPathProvider(object v, object logsFolder)
        {
        }
    }

    public enum LogsHandlingEvents
    {
    }

    public class MessageProcessingResultLogger : global::InterceptorContext.Containers.EmptyMessageProcessingResultLogger
    {
        public MessageProcessingResultLogger(global::Enterprise.Common.Logging.IComponentLogger componentLogger, object v)
        {
        }
    }

    public class NewHeaderNames : global::Enterprise.Common.Localizing.IResourceProvider
    {
        public object Status { get; set; }
        public object Method { get; set; }
        public object Rate { get; set; }
        public object Info { get; set; }
        public string InterceptorStatus { get; set; }
        public object OutboundInterceptorStatus { get; set; }
        public string Version { get; set; }

        public string GetString(string name)
        {
            // Returns null for every name in this stub.
            return default;
        }

    }

    public class ProductFeaturesFunctionalityChecker
    {
        public ProductFeaturesFunctionalityChecker(object v)
        {
        }
    }

    public class PublicFolderListProvider : global::BusinessRules.Antivirus.EwsBackgroundScanning.IPublicFolderListProvider
    {
        public PublicFolderListProvider(global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger, IConfigurationManager configurationManager, SubsetLogger subsetLogger, string v1, bool v2)
        {
        }
    }

    public class PublicFolderListProviderStub : global::BusinessRules.Antivirus.EwsBackgroundScanning.IPublicFolderListProvider
    {
    }

    public class VsapiAttachmentContentFactory
    {
        public VsapiAttachmentContentFactory(string v, IResourceProvider resourceProvider)
        {
        }
    }

    public class VsapiBodyContentFactory
    {
        public VsapiBodyContentFactory(IResourceProvider resourceProvider)
        {
        }
    }

    public class VsapiMessageContentReplacer
    {
        public VsapiMessageContentReplacer(IResourceProvider resourceProvider, System.Func<AntivirusVsapiMessageEntityProviderFactory> value1, System.Func<VsapiBodyContentFactory> value2, System.Func<VsapiAttachmentContentFactory> value3)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }
}

namespace InterceptorContext
{
    public static class BasesStatusMonitoringSettings
    {
        public static object BasesStatusCheckPeriod { get; set; }
    }

    public static class SpecialBehaviourInfoProvider
    {
        public static bool IsKasUrlParserDisabled { get; set; }
    }
}

namespace InterceptorContext.FallbackServices
{
    public sealed class AntivirusVsapiFallbackProcessor : IAntivirusVsapiProcessor
    {
        private readonly FallbackServices.FallbackServiceArguments<IAntivirusVsapiProcessor> _arguments;

        public AntivirusVsapiFallbackProcessor(FallbackServices.FallbackServiceArguments<IAntivirusVsapiProcessor> arguments)
        {
            _arguments = arguments;
        }

        public AntivirusVsapiProcessorResult Process(AntivirusVsapiProcessorRequest processorRequest)
        {
            // GetService is asked on every call, so a service that is published or withdrawn
            // between calls is picked up. A null result means none is published and goes straight
            // to the emergency processor.
            var service = _arguments.GetService();
            if (service != null)
            {
                try
                {
                    // Any exception thrown by the published service is caught, and the same
                    // request is then passed to the emergency processor.
                    return service.Process(processorRequest);
                }
                catch (System.Exception)
                {
                }
            }
            // GetEmergencyService is invoked for each fallback and nothing is cached here.
            // Exceptions from it or from its Process reach the caller.
            return _arguments.GetEmergencyService().Process(processorRequest);
        }
    }
}
