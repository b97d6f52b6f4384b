// Stand-in for the maker's Enterprise.Common.Localizing (not available here): plain; the resource provider hands back the name of the string it is asked for, followed by its arguments.
using System;

namespace Enterprise.Common.Localizing
{
    public interface IResourceProvider
    {
        string GetString(string name);
    }

    public sealed class ResourceProvider : IResourceProvider
    {
        public string GetString(string name)
        {
            return name;
        }
















    }

    public static class ResourcesStringsResourceProviderHelper
    {
        public static string GetString_Antivirus_UnhandledException(this IResourceProvider resourceProvider)
        {
            return resourceProvider.GetString("Antivirus_UnhandledException");
        }

        public static string GetString_Antispam_UnhandledException(this IResourceProvider resourceProvider)
        {
            return resourceProvider.GetString("Antispam_UnhandledException");
        }

        public static string GetString_Licensing_ExpirationNotificationSubject(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_ExpirationNotificationSubject", arguments);
        }

        public static string GetString_Licensing_ExpirationNotificationBody(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_ExpirationNotificationBody", arguments);
        }

        public static string GetString_Licensing_ExpirationEventLogMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_ExpirationEventLogMessage", arguments);
        }

        public static string GetString_Licensing_OutdatedNotificationSubject(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_OutdatedNotificationSubject", arguments);
        }

        public static string GetString_Licensing_OutdatedNotificationBody(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_OutdatedNotificationBody", arguments);
        }

        public static string GetString_Licensing_OutdatedEventLogMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_OutdatedEventLogMessage", arguments);
        }

        public static string GetString_Licensing_TicketUpdateFailedNotificationSubject(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_TicketUpdateFailedNotificationSubject", arguments);
        }

        public static string GetString_Licensing_TicketUpdateFailedNotificationBody(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_TicketUpdateFailedNotificationBody", arguments);
        }

        public static string GetString_Licensing_TicketUpdateFailedEventLogMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_TicketUpdateFailedEventLogMessage", arguments);
        }

        public static string GetString_Licensing_TicketExpirationSubject(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_TicketExpirationSubject", arguments);
        }

        public static string GetString_Licensing_TicketExpirationNotificationBody(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_TicketExpirationNotificationBody", arguments);
        }

        public static string GetString_Licensing_TicketExpirationEventLogMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_TicketExpirationEventLogMessage", arguments);
        }

        public static string GetString_Licensing_NotInstalledNotificationSubject(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_NotInstalledNotificationSubject", arguments);
        }

        public static string GetString_Licensing_NotInstalledNotificationBody(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_NotInstalledNotificationBody", arguments);
        }

        public static string GetString_Licensing_NotInstalledEventLogMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_NotInstalledEventLogMessage", arguments);
        }

        public static string GetString_Licensing_BlacklistedNotificationSubject(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_BlacklistedNotificationSubject", arguments);
        }

        public static string GetString_Licensing_BlacklistedNotificationBody(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_BlacklistedNotificationBody", arguments);
        }

        public static string GetString_Licensing_BlacklistedEventLogMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_BlacklistedEventLogMessage", arguments);
        }

        public static string GetString_Licensing_SubsystemDescription(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_SubsystemDescription", arguments);
        }

        public static string GetString_Licensing_KeyInfo(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return Format(resourceProvider, "Licensing_KeyInfo", arguments);
        }

        public static string GetString_Antiphishing_NewHeaderName_InterceptorStatus(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Antiphishing_NewHeaderName_InterceptorStatus", arguments);
        }

        public static string GetString_Interceptor_Vsapi_Antivirus_ActOnMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Interceptor_Vsapi_Antivirus_ActOnMessage", arguments);
        }

        public static string GetString_Service_Scanning_Antivirus_Engine_ScanningEventRaised(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Service_Scanning_Antivirus_Engine_ScanningEventRaised", arguments);
        }

        public static string GetString_AntivirusAttachmentFilter_NewHeaderName_InterceptorStatus(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "AntivirusAttachmentFilter_NewHeaderName_InterceptorStatus", arguments);
        }

        public static string GetString_Antivirus_NewHeaderName_InterceptorStatus(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Antivirus_NewHeaderName_InterceptorStatus", arguments);
        }

        public static string GetString_AttachmentFiltering_NewHeaderName_InterceptorStatus(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "AttachmentFiltering_NewHeaderName_InterceptorStatus", arguments);
        }

        public static string GetString_Backup_StoreIsFullError(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Backup_StoreIsFullError", arguments);
        }

        public static string GetString_BulkMessagesFiltering_NewHeaderName_ScanResult(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "BulkMessagesFiltering_NewHeaderName_ScanResult", arguments);
        }

        public static string GetString_Common_ProductName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Common_ProductName", arguments);
        }

        public static string GetString_Installation_ProductId(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Installation_ProductId", arguments);
        }

        public static string GetString_Installer_InstallationLogFileName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Installer_InstallationLogFileName", arguments);
        }

        public static string GetString_Installer_InstallDirName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Installer_InstallDirName", arguments);
        }

        public static string GetString_Installer_Manufacturer(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Installer_Manufacturer", arguments);
        }

        public static string GetString_Installer_ServiceName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Installer_ServiceName", arguments);
        }

        public static string GetString_Interceptor_Transport_Antivirus_ActOnMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Interceptor_Transport_Antivirus_ActOnMessage", arguments);
        }

        public static string GetString_Licensing_BaseSubsystemName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Licensing_BaseSubsystemName", arguments);
        }

        public static string GetString_PerformanceCounters_TransportAntivirusCategoryName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "PerformanceCounters_TransportAntivirusCategoryName", arguments);
        }

        public static string GetString_PerformanceCounters_MailboxAntivirusCategoryName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "PerformanceCounters_MailboxAntivirusCategoryName", arguments);
        }

        public static string GetString_Backup_StoreIsAlmostFullWarning(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Backup_StoreIsAlmostFullWarning", arguments);
        }

        private static string Format(IResourceProvider resourceProvider, string name, object[] arguments)
        {
            return ResourceText.Format(resourceProvider, name, arguments);
        }

        public static string GetString_Backup_Source_Antivirus(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Backup_Source_Antivirus", arguments);
        }

        public static string GetString_Interceptor_Transport_Antispam_ActOnMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Interceptor_Transport_Antispam_ActOnMessage", arguments);
        }

        public static string GetString_Backup_Source_Antispam(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Backup_Source_Antispam", arguments);
        }

        public static string GetString_Report_EmailSubjectTemplate(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Report_EmailSubjectTemplate", arguments);
        }

        public static string GetString_Report_EmailBodyTemplate(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Report_EmailBodyTemplate", arguments);
        }
    }
}

namespace Enterprise.Common.Localizing
{
    /// <summary>The text of a product string: its name, followed by its arguments.</summary>
    public static class ResourceText
    {
        public static string Format(IResourceProvider resourceProvider, string name, object[] arguments)
        {
            return resourceProvider.GetString(name) + "(" + string.Join(", ", arguments) + ")";
        }
    }
}
