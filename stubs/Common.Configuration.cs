// Stand-in for the maker's Common.Configuration (not available here): plain.
namespace Common.Configuration
{
    public interface IServerProfileStatusProvider
    {
        ServerProfileStatus GetServerProfileStatus();
    }

    public enum ServerProfileStatus
    {
        DisabledProfile
    }
}
