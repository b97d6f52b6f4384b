// Stand-in for the maker's Enterprise.Ksc.Integration.Interfaces (not available here): plain.
namespace Enterprise.Ksc.Integration.Interfaces
{
    public class KscEventSettings
    {
    }
}

namespace Enterprise.Ksc.Integration.Interfaces
{
    public interface IProductSpecificKscEventsNotifier<T>
    {
        T KscEventSettingsFactory { get; set; }
    }
}
