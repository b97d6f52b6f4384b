// Stand-in for the maker's Enterprise.Scanning.Antispam (not available here; the antispam engine is not rebuilt): plain.
namespace Enterprise.Scanning.Antispam
{
    public interface IAntispamScanner
    {
    }
}

namespace Enterprise.Scanning.Antispam
{
    public class AntispamScanResult
    {
    }
}

namespace Enterprise.Scanning.Antispam
{
    public class OutOfProcessAntispamCompiler
    {
    }
}

namespace Enterprise.Scanning.Antispam
{
    public class AntispamMassMailAfterScanProcessor
    {
    }

    public class NullMimeParser
    {
    }

    public class TimeoutHandlingAntispamScanner
    {
    }
}
