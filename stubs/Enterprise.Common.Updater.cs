// Stand-in for the maker's Enterprise.Common.Updater (not available here): plain.
using Enterprise.Configuration;

namespace Enterprise.Common.Updater
{
    public class BasesStatusNotifier : global::Enterprise.Common.Updater.IBasesStatusNotifier
    {
        public BasesStatusNotifier(BasesStatusNotifierParameters basesStatusNotifierParameters)
        {
        }

        public object EmailSendingSettingsSubset { get; set; }
        public object NotificationListSubset { get; set; }
    }

    public interface IBasesStatusNotifier
    {
    }
}
