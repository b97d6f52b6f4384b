// Stand-in for the maker's BusinessRules.Antivirus.AttachmentFiltering (not available here): plain.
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
    }

    public class AttachmentFilteringTransportBusinessRulesActionChooser
    {
    }
}
