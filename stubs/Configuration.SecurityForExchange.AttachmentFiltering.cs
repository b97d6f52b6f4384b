// Stand-in for the maker's Configuration.SecurityForExchange.AttachmentFiltering (not available here): the subset interfaces, served by the configuration's property bag.
using System.Globalization;
using BackupServices.Utilities;
using BusinessRules.Antivirus;
using BusinessRules.Antivirus.BulkMessagesFiltering;
using BusinessRules.Antivirus.OnProcessedActions;
using Enterprise.Common.Localizing;
using Enterprise.Notifications.Transformation;
using InterceptorContext;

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
        public AttachmentFilterMessageBackuper(BackuperParameters backuperParameters, TransportAntivirusSettings transportAntivirusSettings, IResourceProvider resourceProvider)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }

    public class AttachmentFilteringDeletedAttachmentsInfoProvider
    {
        public AttachmentFilteringDeletedAttachmentsInfoProvider(CultureInfo cultureInfo, Enterprise.Configuration.IConfigurationManager configurationManager, ITemplateTransformer templateTransformer)
        {
        }
    }

    public class AttachmentFilteringMessageHeadersWriter
    {
        public AttachmentFilteringMessageHeadersWriter(IResourceProvider resourceProvider)
        {
        }

        public void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }

    public class AttachmentFilteringMessageSubjectModifier
    {
        public static void OnMessageScanned(object sender, System.EventArgs e)
        {
        }
    }

    public class AttachmentFilteringNotificationBuilder
    {
        public AttachmentFilteringNotificationBuilder(ITemplateTransformer templateTransformer, AntivirusMessageEntityProviderFactory<IAntivirusTransportMessage, IAntivirusTransportMessageScanContext> antivirusMessageEntityProviderFactory, IResourceProvider resourceProvider)
        {
        }
    }

    public class AttachmentFilteringSwitchBasedFilter
    {
        public AttachmentFilteringSwitchBasedFilter(GeneralFilterLogger<IAntivirusTransportMessage> generalFilterLogger, IResourceProvider resourceProvider, TransportAntivirusSettings transportAntivirusSettings)
        {
        }
    }
}
