// Stand-in for the maker's Common.Configuration (not available here): plain.
namespace Common.Configuration
{
    public interface IServerProfileStatusProvider
    {
        ServerProfileStatus GetServerProfileStatus();
    }

    public sealed class ServerProfileStatus
    {
        public static readonly ServerProfileStatus DisabledProfile = new ServerProfileStatus();

        public string ProfileName { get; set; }
        public string ProfileDisplayName { get; set; }
    }
}
