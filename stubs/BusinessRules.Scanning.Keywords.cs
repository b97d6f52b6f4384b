// Stand-in for the maker's BusinessRules.Scanning.Keywords (not available here): plain.
namespace BusinessRules.Scanning.Keywords
{
    public class KeywordsMatcher
    {
    }

    public class KeywordsScanSettings
    {
    }

    public class KeywordsScanner
    {
    }
}
