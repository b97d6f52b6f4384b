// Stand-in for the maker's Enterprise.Common.Remoting (not available here): plain.
namespace Enterprise.Common.Remoting
{
    public class RemoteCallsManager
    {
    }
}
