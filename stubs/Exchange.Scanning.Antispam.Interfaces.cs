// Stand-in for the maker's Exchange.Scanning.Antispam.Interfaces (not available here): plain.
namespace Exchange.Scanning.Antispam.Interfaces
{
    public enum LogLevel
    {
        Diagnostic100,
        Diagnostic200,
        Diagnostic300,
        Information,
        Warning,
        Error,
        Fatal,
        Trace
    }
}
