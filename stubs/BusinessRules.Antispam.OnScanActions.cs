// Stand-in for the maker's BusinessRules.Antispam.OnScanActions (not available here): plain.
namespace BusinessRules.Antispam.OnScanActions
{
    public enum AntispamMessagePostProcessorsEvents
    {
    }

    public class AntispamScannerBasesSmokeTester
    {
    }

    public interface IAntispamAfterScanProcessor
    {
    }

    public class MessageBackuper
    {
    }
}

namespace BusinessRules.Antispam.OnScanActions
{
    public class FilterActionChooser<T>
    {
    }
}
