// Stand-in for the maker's Configuration.SecurityForExchange.AttachmentFiltering (not available here): the subset interfaces, served by the configuration's property bag.
namespace Configuration.SecurityForExchange.AttachmentFiltering
{
    using System.Collections.Generic;
    using Common.Configuration.SubsetsInformation.Traits;
    using Enterprise.Configuration;

    [WatchableForAuditSubsetTrait]
    public interface IAttachmentFilteringFormats : IAuditDataHolder
    {
        List<uint> List { get; set; }
    }
}

namespace Configuration.SecurityForExchange.AttachmentFiltering
{
    public class AttachmentFilterMessageBackuper
    {
    }

    public class AttachmentFilteringDeletedAttachmentsInfoProvider
    {
    }

    public class AttachmentFilteringMessageHeadersWriter
    {
    }

    public class AttachmentFilteringMessageSubjectModifier
    {
    }

    public class AttachmentFilteringNotificationBuilder
    {
    }

    public class AttachmentFilteringSwitchBasedFilter
    {
    }
}
