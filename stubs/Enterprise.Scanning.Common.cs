// Stand-in for the maker's Enterprise.Scanning.Common (not available here): plain.
using Enterprise.Common.Services.ServiceProcessManagement;

namespace Enterprise.Scanning.Common
{
    public class ScannerProcessAdapter : global::InterceptorContext.ReloadingBases.IEngineReloader
    {
        public ScannerProcessAdapter(IProcessServiceInstanceController processServiceInstanceController)
        {
        }
    }
}
