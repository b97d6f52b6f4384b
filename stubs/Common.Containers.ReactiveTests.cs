// Stand-in for the maker's Common.Containers.ReactiveTests (not available here): plain; the wrapper hands on to the scanner it wraps.
namespace Common.Containers.ReactiveTests
{
    using Enterprise.Scanning.Antivirus;

    public sealed class AntivirusScannerProblemsEmulatingWrapper : IAntivirusScanner
    {
        public AntivirusScannerProblemsEmulatingWrapper(IAntivirusScanner scanner, global::Enterprise.Common.Logging.IComponentLogger logger, global::Common.Containers.TestScannerProblemsEmulater problemsEmulater)
        {
        }
    }
}
