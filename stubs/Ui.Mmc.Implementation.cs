// Stand-in for the maker's Ui.Mmc.Implementation (not available here): plain.
namespace Ui.Mmc.Implementation
{
    public class MmcVerboseLogger
    {
    }
}

namespace Ui.Mmc.Implementation
{
    public class MmcLogger
    {
    }
}
