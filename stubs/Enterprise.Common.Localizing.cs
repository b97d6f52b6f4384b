// Stand-in for the maker's Enterprise.Common.Localizing (not available here): plain; the resource provider hands back the name of the string it is asked for, followed by its arguments.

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

    public static class EnterpriseResourcesStringsResourceProviderHelper
    {
        public static string GetString_Stats_ReportNodeName(IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Stats_ReportNodeName", arguments);
        }

        public static string GetString_Reports_ReportsWillNotSend(IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Reports_ReportsWillNotSend", arguments);
        }

        public static string GetString_Common_ProductName(IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Common_ProductName", arguments);
        }

        public static string GetString_Backup_SubsystemName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Backup_SubsystemName", arguments);
        }

        public static string GetString_RemoveServer(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "RemoveServer", arguments);
        }

        public static string GetString_RemoveServerDescription(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "RemoveServerDescription", arguments);
        }

        public static string GetString_RemoveServerFromProfile(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "RemoveServerFromProfile", arguments);
        }

        public static string GetString_RemoveServerFromProfileDescription(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "RemoveServerFromProfileDescription", arguments);
        }
    }

    public static class ResourcesStringsResourceProviderHelper
    {
        public static string GetString_PostInstallationWizard_ClosingQuestion(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "PostInstallationWizard_ClosingQuestion", arguments);
        }

        public static string GetString_PostInstallationWizard_KsnSettingsStepTitle(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "PostInstallationWizard_KsnSettingsStepTitle", arguments);
        }

        public static string GetString_PostInstallationWizard_LoadErrorMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "PostInstallationWizard_LoadErrorMessage", arguments);
        }

        public static string GetString_PostInstallationWizard_LoadMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "PostInstallationWizard_LoadMessage", arguments);
        }

        public static string GetString_PostInstallationWizard_NotificationsSettingsTitle(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "PostInstallationWizard_NotificationsSettingsTitle", arguments);
        }

        public static string GetString_PostInstallationWizard_ProtectionSettingsTitle(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "PostInstallationWizard_ProtectionSettingsTitle", arguments);
        }

        public static string GetString_PostInstallationWizard_ProxySettingsTitle(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "PostInstallationWizard_ProxySettingsTitle", arguments);
        }

        public static string GetString_PostInstallationWizard_SaveErrorMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "PostInstallationWizard_SaveErrorMessage", arguments);
        }

        public static string GetString_PostInstallationWizard_SaveMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "PostInstallationWizard_SaveMessage", arguments);
        }

        public static string GetString_PostInstallationWizard_SaveWelcomeMessage(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "PostInstallationWizard_SaveWelcomeMessage", arguments);
        }

        public static string GetString_Report_TaskSettingsDialogTitle(IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Report_TaskSettingsDialogTitle", arguments);
        }

        public static string GetString_Report_ReportGeneratingProperties(IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Report_ReportGeneratingProperties", arguments);
        }

        public static string GetString_AdvancedProtection_AuthorizationNode(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "AdvancedProtection_AuthorizationNode", arguments);
        }

        public static string GetString_AsSettingsPane_EnableCustomSurblList(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "AsSettingsPane_EnableCustomSurblList", arguments);
        }

        public static string GetString_AsSettingsPane_UseCustomDnsbl(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "AsSettingsPane_UseCustomDnsbl", arguments);
        }

        public static string GetString_AvSettings_DoNotCheckEmailsToAddresses(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "AvSettings_DoNotCheckEmailsToAddresses", arguments);
        }

        public static string GetString_AvSettings_ExcludeFileMaskEditableListTitle(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "AvSettings_ExcludeFileMaskEditableListTitle", arguments);
        }

        public static string GetString_Backup_SendClaimNotSpamMessageCompletedSuccessfully(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Backup_SendClaimNotSpamMessageCompletedSuccessfully", arguments);
        }

        public static string GetString_Backup_SendObjectMenuTitle(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Backup_SendObjectMenuTitle", arguments);
        }

        public static string GetString_Backup_SendObjectsForAnalysisCompletedSuccessfully(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Backup_SendObjectsForAnalysisCompletedSuccessfully", arguments);
        }

        public static string GetString_Backup_SendObjectsToRecipientsCompletedSuccessfully(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Backup_SendObjectsToRecipientsCompletedSuccessfully", arguments);
        }

        public static string GetString_Backup_SentToCustomAddresses_MessageWasSentSuccessfully(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Backup_SentToCustomAddresses_MessageWasSentSuccessfully", arguments);
        }

        public static string GetString_BulkMessagesFiltering_SendersWhiteListTitle(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "BulkMessagesFiltering_SendersWhiteListTitle", arguments);
        }

        public static string GetString_Common_FileDialogAllFilesFilter(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Common_FileDialogAllFilesFilter", arguments);
        }

        public static string GetString_Dashbord_Licence(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Dashbord_Licence", arguments);
        }

        public static string GetString_Licensing_AddKeyCaption(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Licensing_AddKeyCaption", arguments);
        }

        public static string GetString_Licensing_KeyDoesNotProvideSupport(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Licensing_KeyDoesNotProvideSupport", arguments);
        }

        public static string GetString_Licensing_SubsystemName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Licensing_SubsystemName", arguments);
        }

        public static string GetString_Licensing_Wizard_ClosingQuestion(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Licensing_Wizard_ClosingQuestion", arguments);
        }

        public static string GetString_Logging_DetailedDiagnosticsSettings(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Logging_DetailedDiagnosticsSettings", arguments);
        }

        public static string GetString_NotificationsWillNotSent(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "NotificationsWillNotSent", arguments);
        }

        public static string GetString_Notifications_SubsystemName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Notifications_SubsystemName", arguments);
        }

        public static string GetString_Profile_AddServer(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Profile_AddServer", arguments);
        }

        public static string GetString_Profile_DeleteDag(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Profile_DeleteDag", arguments);
        }

        public static string GetString_Profile_DeleteDagDescription(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Profile_DeleteDagDescription", arguments);
        }

        public static string GetString_Profiles_AddNewProfile(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Profiles_AddNewProfile", arguments);
        }

        public static string GetString_Profiles_AddNewProfileDescription(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Profiles_AddNewProfileDescription", arguments);
        }

        public static string GetString_Profiles_CreateNewProfile(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Profiles_CreateNewProfile", arguments);
        }

        public static string GetString_Profiles_CreateNewProfileName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Profiles_CreateNewProfileName", arguments);
        }

        public static string GetString_Profiles_Delete(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Profiles_Delete", arguments);
        }

        public static string GetString_Profiles_ProfileListNodeName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Profiles_ProfileListNodeName", arguments);
        }

        public static string GetString_Profiles_ProfileName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Profiles_ProfileName", arguments);
        }

        public static string GetString_Profiles_Rename(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Profiles_Rename", arguments);
        }

        public static string GetString_Profiles_RenameExistingProfile(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Profiles_RenameExistingProfile", arguments);
        }

        public static string GetString_Protection_Hub(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Protection_Hub", arguments);
        }

        public static string GetString_Protection_SubsystemName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Protection_SubsystemName", arguments);
        }

        public static string GetString_RootPane_AddServer(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "RootPane_AddServer", arguments);
        }

        public static string GetString_RootPane_AddServerDescription(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "RootPane_AddServerDescription", arguments);
        }

        public static string GetString_RootPane_DuplicateConnectionFound(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "RootPane_DuplicateConnectionFound", arguments);
        }

        public static string GetString_RootPane_Remove(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "RootPane_Remove", arguments);
        }

        public static string GetString_RootPane_RemoveServerDescription(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "RootPane_RemoveServerDescription", arguments);
        }

        public static string GetString_ServerListScopeNode_AddServerCommandCaption(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "ServerListScopeNode_AddServerCommandCaption", arguments);
        }

        public static string GetString_ServerListScopeNode_Caption(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "ServerListScopeNode_Caption", arguments);
        }

        public static string GetString_Server_GeneralVersion(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Server_GeneralVersion", arguments);
        }

        public static string GetString_Settings_SubsystemName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Settings_SubsystemName", arguments);
        }

        public static string GetString_Update_AsBasesUpdates(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Update_AsBasesUpdates", arguments);
        }

        public static string GetString_Update_AvBasesUpdates(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Update_AvBasesUpdates", arguments);
        }

        public static string GetString_Update_SubsystemName(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Update_SubsystemName", arguments);
        }

        public static string GetString_Update_UpdateAsBases(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Update_UpdateAsBases", arguments);
        }

        public static string GetString_Update_UpdateAvBases(this IResourceProvider resourceProvider, params object[] arguments)
        {
            return ResourceText.Format(resourceProvider, "Update_UpdateAvBases", arguments);
        }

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
