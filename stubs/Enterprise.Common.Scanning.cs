// Stand-in for the maker's Enterprise.Common.Scanning (not available here): plain.
namespace Enterprise.Common.Scanning
{
    public interface IEngineStatusProvider
    {
    }

    public class MessagePclModifier
    {
    }
}
