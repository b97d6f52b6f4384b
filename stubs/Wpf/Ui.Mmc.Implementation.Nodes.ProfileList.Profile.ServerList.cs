// Stand-in for the maker's Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList (not available here): plain.
using System.Collections.Generic;
using Configuration.SecurityForExchange.ExchangeServer;

namespace Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList
{
    public interface IServerListNavigator
    {
    }

    public class ServerListWithToolbar : global::System.Windows.Controls.UserControl
    {
    }
}

namespace Ui.Mmc.Implementation.Nodes.ProfileList.Profile.ServerList
{
    public interface IServerProductInstallationList3
    {
        IEnumerable<string> GetDagClusterMembers(string memberName);
        IServerProductInstallation3 GetServerByIdentifier(string memberName);
    }
}
