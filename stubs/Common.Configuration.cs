// Stand-in for the maker's Common.Configuration (not available here): plain.
namespace Common.Configuration
{
    public interface IServerProfileStatusProvider
    {
        object GetServerProfileStatus();
    }

    public class ServerProfileStatus
    {
        public static ServerProfileStatus DisabledProfile { get; set; }
    }
}
