// Stand-in for the maker's Enterprise.Scanning.Antivirus (not available here): plain; the antivirus engine is not here.
using Enterprise.Common.Logging;
using Enterprise.ObjectStore;

namespace Enterprise.Scanning.Antivirus
{
    public interface IAntivirusScanner
    {
    }

    public class AntivirusScannerAdapterForPool : IAntivirusScanner
    {
        public AntivirusScannerAdapterForPool(object servicePool, object serviceOutprocController, ISupportInformationLogger supportInformationLogger)
        {
        }
    }
}

namespace Enterprise.Scanning.Antivirus
{
    public class AntivirusScannerStatusProvider
    {
        public AntivirusScannerStatusProvider(object value, IObjectStore objectStore, ISupportInformationLogger supportInformationLogger)
        {
        }
    }
}
