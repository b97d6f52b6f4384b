/*
 * Adapts an antivirus request to the emergency message processor: content id and properties become
 * a message context, and its result returns with a changed-property set.
 */
using InterceptorContext;

namespace Renvilia.Containers.Antivirus
{
	public sealed class EmergencyAntivirusMailboxProcessor : EmergencyMessageProcessor<IVsapiMessage>, IAntivirusVsapiProcessor
	{
		public EmergencyAntivirusMailboxProcessor(FilterAction fallbackObjectAction) : base(fallbackObjectAction)
		{
		}

		public AntivirusVsapiProcessorResult Process(AntivirusVsapiProcessorRequest processorRequest)
		{
			// The cast throws InvalidCastException if the request's property set is not an
			// IVsapiMessage.
			var sourceContext = new MessageContext<IVsapiMessage>(processorRequest.ContentId, (IVsapiMessage) processorRequest.PropertySet);
			return new AntivirusVsapiProcessorResult(Process(sourceContext), new InterceptorContext.MessageProperties.VsapiMessageChangedPropertySet(processorRequest.PropertySet));
		}
	}
}
