// Stand-in for the maker's Enterprise.Common.Interop (not available here): plain.
namespace Enterprise.Common.Interop
{
    public class WindowsShellLauncher
    {
    }

    public class ProcessTreeAutoKiller
    {
    }
}
