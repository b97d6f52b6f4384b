// Stand-in for the maker's Configuration.SecurityForExchange.Diagnostics (not available here): plain.
namespace Configuration.SecurityForExchange.Diagnostics
{
    public interface IModuleDiagnosticsSubset
    {
        bool IsModuleWorkingCorrectly { get; set; }
    }
}
