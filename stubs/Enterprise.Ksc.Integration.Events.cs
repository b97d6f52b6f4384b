// Stand-in for the maker's Enterprise.Ksc.Integration.Events (not available here): plain.
namespace Enterprise.Ksc.Integration.Events
{
    public interface IKscEventsProvider
    {
    }
}
