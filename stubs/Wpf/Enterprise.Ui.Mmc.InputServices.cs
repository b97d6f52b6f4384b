// Stand-in for the maker's Enterprise.Ui.Mmc.InputServices (not available here): plain.
using Enterprise.Common.ActingUser;
using Enterprise.Common.Localizing;

namespace Enterprise.Ui.Mmc.InputServices
{
    public interface IUserNotifier
    {
        void Inform(object value);
    }

    public class InvalidInputNotifier
    {
        public InvalidInputNotifier(IResourceProvider resourceProvider, SilentableUserNotifier silentableUserNotifier)
        {
        }
    }

}
