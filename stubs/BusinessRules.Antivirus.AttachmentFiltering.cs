// Stand-in for the maker's BusinessRules.Antivirus.AttachmentFiltering (not available here): plain.
using BusinessRules.Scanning.AcceptedDomains;
using Configuration.SecurityForExchange.AttachmentFiltering;

namespace BusinessRules.Antivirus.AttachmentFiltering
{
    public interface IAttachmentFilteringSettings4
    {
    }
}

namespace BusinessRules.Antivirus.AttachmentFiltering
{
    public class AttachmentFilteringApplicableRulesProvider
    {
        public AttachmentFilteringApplicableRulesProvider(TransportAntivirusSettings transportAntivirusSettings, IAcceptedDomainsProvider acceptedDomainsProvider, global::Enterprise.Common.Logging.IComponentLogger componentIdAwareComponentLogger)
        {
        }
    }

    public class AttachmentFilteringTransportBusinessRulesActionChooser
    {
        public AttachmentFilteringTransportBusinessRulesActionChooser(AttachmentFilteringDeletedAttachmentsInfoProvider attachmentFilteringDeletedAttachmentsInfoProvider)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }
}
