// Stand-in for the maker's Enterprise.Common.ActingUser (not available here): plain.
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Common.ActingUser
{
    public interface IUserNameRequester
    {
    }

    public class SilentableUserNotifier : global::Enterprise.Ui.Mmc.InputServices.IUserNotifier
    {
        protected SilentableUserNotifier()
        {
        }

        public SilentableUserNotifier(UserNotifier userNotifier)
        {
        }

        public void Inform(object value)
        {
        }
    }
}

namespace Enterprise.Common.ActingUser
{
    public class DomainUsersGroupRestrictiveAdObjectPicker : global::Enterprise.Ui.Mmc.Presentation.ActiveDirectory.IAdObjectPicker
    {
        public DomainUsersGroupRestrictiveAdObjectPicker(IResourceProvider resourceProvider, SilentableUserNotifier silentableUserNotifier, AdObjectPicker adObjectPicker)
        {
        }
    }
}
