// Stand-in for the maker's Enterprise.Ksc.Integration.KscApplicationProperties (not available here): plain.
using Enterprise.Common;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Configuration;

namespace Enterprise.Ksc.Integration.KscApplicationProperties
{
    public interface IKscApplicationPropertiesProvider
    {
    }
}

namespace Enterprise.Ksc.Integration.KscApplicationProperties
{
    public enum KscApplicationInformationRequestEvents
    {
    }

    public class RenviliaKscApplicationProblemsProvider
    {
        public RenviliaKscApplicationProblemsProvider(IResourceProvider resourceProvider)
        {
        }
    }

    public class RenviliaKscApplicationPropertiesProvider : global::Enterprise.Ksc.Integration.KscApplicationProperties.IKscApplicationPropertiesProvider
    {
        public RenviliaKscApplicationPropertiesProvider(object value1, object value2, IConfigurationManager configurationManager, IReactiveEventPublisher<KscApplicationInformationRequestEvents> reactiveEventPublisher, ICurrentTimeProvider currentTimeProvider)
        {
        }
    }
}
