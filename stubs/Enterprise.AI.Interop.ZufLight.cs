// Stand-in for the maker's Enterprise.AI.Interop.ZufLight (not available here): plain, but the logging sender, which logs each statistics call and hands it on.
namespace Enterprise.AI.Interop.ZufLight
{
    using Enterprise.AI.Interfaces;
    using Enterprise.Common.Logging.Reactive;
    using Enterprise.Eka.Interfaces;
    using Enterprise.Eka.Interfaces.ZufLight;

    public sealed class ZufLightStatisticsSender : IZufLightStatisticsSender
    {
        public ZufLightStatisticsSender(IInfrastructureFacade infrastructureFacade)
        {
        }

        public void Send(byte[] statistics)
        {
        }
    }

    public sealed class LoggingZufLightStatisticsSender : IZufLightStatisticsSender
    {
        private readonly IZufLightStatisticsSender _sender;
        private readonly IReactiveEventPublisher<ZufLightStatisticsEvents> _publisher;

        public LoggingZufLightStatisticsSender(IZufLightStatisticsSender sender, IReactiveEventPublisher<ZufLightStatisticsEvents> publisher)
        {
            _sender = sender;
            _publisher = publisher;
        }

        public void Send(byte[] statistics)
        {
            _sender.Send(statistics);
            _publisher.Publish(ZufLightStatisticsEvents.StatisticsSent);
        }
    }
}

namespace Enterprise.AI.Interfaces
{
    public enum ZufLightStatisticsEvents
    {
        StatisticsSent
    }
}
