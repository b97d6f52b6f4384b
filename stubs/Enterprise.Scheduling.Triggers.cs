// Stand-in for the maker's Enterprise.Scheduling.Triggers (not available here): plain.
namespace Enterprise.Scheduling.Triggers
{
    public class OnceTimeTrigger
    {
    }
}
