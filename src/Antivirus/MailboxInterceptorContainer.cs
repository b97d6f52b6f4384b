/*
 * Plugs the antivirus mailbox agent into the shared interceptor base by giving it the agent name,
 * the mailbox antivirus counter set and a logger events container built from the lite container.
 * It also supplies the two processors the base asks for: an emergency one and a fallback one.
 */
using Common.PerformanceCounters;
using Common.Containers;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using InterceptorContext;
using InterceptorContext.Containers;
using InterceptorContext.FallbackServices;

namespace Renvilia.Containers.Antivirus
{
    public sealed class MailboxInterceptorContainer : InterceptorContainerBase<IAntivirusVsapiProcessor>
    {
        public MailboxInterceptorContainer(ILiteContainer container, IEagerObjectsInitializer eagerObjectsInitializer)
            : base(container, eagerObjectsInitializer, "AntivirusMailboxAgent", InterceptorCounterDescriptors.MailboxAntivirus, liteContainer => new InterceptorLoggerEventsContainer(liteContainer))
        {
        }

        protected override IAntivirusVsapiProcessor CreateEmergencyMessageProcessor()
        {
            // The emergency processor is given FilterAction.DeferOrRecheck as its action, so this
            // is the action that processor is built around.
            return new EmergencyAntivirusMailboxProcessor(FilterAction.DeferOrRecheck);
        }

        protected override IAntivirusVsapiProcessor CreateFallbackingMessageProcessor(FallbackServiceArguments<IAntivirusVsapiProcessor> arguments)
        {
            // The fallback processor is built from the arguments the base passes in, so which
            // services it falls back between is decided there.
            return new AntivirusVsapiFallbackProcessor(arguments);
        }
    }
}
