// Stand-in for the maker's Enterprise.Ksc.Integration.Events (not available here): plain.
namespace Enterprise.Ksc.Integration.Events
{
    public interface IKscEventsProvider
    {
    }
}

namespace Enterprise.Ksc.Integration.Events
{
    public class KscEventsProvider
    {
    }

    public enum KscEventsStorage
    {
    }

    public class RenviliaProductSpecificKscEventsNotifier
    {
    }
}
