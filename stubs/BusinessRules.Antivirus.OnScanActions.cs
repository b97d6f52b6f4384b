// Stand-in for the maker's BusinessRules.Antivirus.OnScanActions (not available here): plain.
namespace BusinessRules.Antivirus.OnScanActions
{
    using System.Globalization;
    using Enterprise.Configuration;
    using Enterprise.Notifications.Transformation;

    public sealed class AntivirusDeletedAttachmentsInfoProvider
    {
        public AntivirusDeletedAttachmentsInfoProvider(CultureInfo productCulture, IConfigurationManager configurationManager, ITemplateTransformer templateTransformer)
        {
        }
    }
}

namespace BusinessRules.Antivirus.OnScanActions
{
    public class AntivirusOnTransportBusinessRuleActionChooser
    {
        public AntivirusOnTransportBusinessRuleActionChooser(TransportAntivirusSettings transportAntivirusSettings, AntivirusDeletedAttachmentsInfoProvider antivirusDeletedAttachmentsInfoProvider)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }

    public interface IMailboxAntivirusActionSettings : global::BusinessRules.Antivirus.VersionProcessor.IAntivirusActionSettings
    {
    }
}
