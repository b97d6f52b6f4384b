/*
 * A scope node context that wraps a profile's settings in a ProfileStatusProvider and passes that
 * to the shared base as its status source.
 */
using Configuration.SecurityForExchange.Profiles;
using Enterprise.Common.LiteContainer;
using Ui.Mmc.Implementation.Nodes.ProfileList.ViewModel;

namespace Renvilia.Containers.Mmc.ScopeNodes.Profiles
{
	public class ProfileBoundContext : ProfileBoundScopeNodeContextBase
	{
		/// <summary>
		/// Protected, so only a derived class can create it.
		/// </summary>
		protected ProfileBoundContext(ILiteContainer container, CommonConsoleContainer consoleContainer, IProfileSettings profileSettings) :
			base(container, consoleContainer, new ProfileStatusProvider(profileSettings))
		{
		}
	}
}
