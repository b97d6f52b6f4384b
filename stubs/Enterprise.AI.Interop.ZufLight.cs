// Stand-in for the maker's Enterprise.AI.Interop.ZufLight (not available here): plain.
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
    }

    public sealed class LoggingZufLightStatisticsSender : IZufLightStatisticsSender
    {
        public LoggingZufLightStatisticsSender(IZufLightStatisticsSender sender, IReactiveEventPublisher<ZufLightStatisticsEvents> publisher)
        {
        }
    }
}

namespace Enterprise.AI.Interfaces
{
    public enum ZufLightStatisticsEvents
    {
    }
}
