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

namespace BusinessRules.Antivirus.Vsapi
{
    public class AntivirusVsapiBasesStatusBasedFilter
    {
    }

    public class AntivirusVsapiFileNameBasedFilter
    {
    }

    public class AntivirusVsapiInternalPublicFolderMessagesFilter
    {
    }

    public class AntivirusVsapiLicenseBasedFilter
    {
    }

    public class AntivirusVsapiMessageEntityProviderFactory
    {
    }

    public class AntivirusVsapiProcessorCore
    {
    }

    public class AntivirusVsapiRecipientAddressBasedFilter
    {
    }

    public class HeaderWithSignatureBasedVsapiFilter
    {
    }

    public class VsapiBusinessRuleActionsChooser
    {
    }

    public class VsapiFilterLogger
    {
    }

    public class VsapiMessageBackuper
    {
    }

    public class VsapiProcessor
    {
    }
}
