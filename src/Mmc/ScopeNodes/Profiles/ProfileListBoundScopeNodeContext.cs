/*
 * Context for the profile list node. It takes no profile, so the base gets a
 * ServerProfileStatusProviderStub as its status provider.
 */
using Common.Configuration;
using Enterprise.Common.LiteContainer;
using Enterprise.Configuration;

namespace Renvilia.Containers.Mmc.ScopeNodes.Profiles
{
	public sealed class ProfileListBoundScopeNodeContext : ProfileBoundScopeNodeContextBase
	{
		public ProfileListBoundScopeNodeContext(ILiteContainer container, CommonConsoleContainer consoleContainer)
			: base(container, consoleContainer, new ServerProfileStatusProviderStub())
		{
		}
	}
}
