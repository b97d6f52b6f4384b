// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.Notifications.ViewModel (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Configuration;
using Ui.Mmc.Implementation.Controls.EmailSendingSettings.ViewModel;

namespace Ui.Mmc.Implementation.Nodes.Notifications.ViewModel
{
    public class NotificationListViewModel
    {
        public NotificationListViewModel(IResourceProvider resourceProvider, ProfileCentralizationViewModel profileCentralizationViewModel, object value1, object value2, EmailSendingSettingsViewModel emailSendingSettingsViewModel, object value3, object value4, object value5)
        {
        }

        public object NotificationListSubset { get; set; }
        public object AntispamNotificationSubset { get; set; }
    }
}

namespace Ui.Mmc.Implementation.Nodes.Notifications.ViewModel
{
    public class NotificationTemplateEditorViewModel
    {
    }
}
