// Stand-in for the maker's Updater.BusinessRules.SecurityForExchange (not available here): plain.
namespace Updater.BusinessRules.SecurityForExchange
{
    public interface IAntispamScannerSmokeTester
    {
    }
}

namespace Updater.BusinessRules.SecurityForExchange
{
    public class AntispamCompiler
    {
    }
}
