// Stand-in for the maker's Enterprise.Scanning.Antispam.Adapters (not available here): plain.
namespace Enterprise.Scanning.Antispam.Adapters
{
    public class AntispamScannerAdapterForPool
    {
    }

    public class MimeParserAdapterForPool
    {
    }
}
