// Stand-in for the maker's Enterprise.Common.Updater (not available here): plain.
namespace Enterprise.Common.Updater
{
    public class BasesStatusNotifier
    {
    }

    public interface IBasesStatusNotifier
    {
    }
}
