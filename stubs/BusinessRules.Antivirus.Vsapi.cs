// Stand-in for the maker's BusinessRules.Antivirus.Vsapi (not available here): plain.
namespace BusinessRules.Antivirus.Vsapi
{
    public interface IVsapiProcessor
    {
    }

    public class VsapiScanningLogger
    {
    }
}
