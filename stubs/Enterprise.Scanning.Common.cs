// Stand-in for the maker's Enterprise.Scanning.Common (not available here): plain.
namespace Enterprise.Scanning.Common
{
    public class ScannerProcessAdapter
    {
    }
}
