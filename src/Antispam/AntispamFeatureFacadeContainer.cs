/*
 * Picks which antispam feature container to expose, based on whether the deployment information
 * lists the "Antispam" component. The real AntispamFeatureContainer is built when it does and the
 * stub otherwise; both are built on the same lite container.
 */
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Renvilia.Containers.Watchdog;

namespace Renvilia.Containers.Antispam
{
	public sealed class AntispamFeatureFacadeContainer : LiteContainerBase
	{
		public AntispamFeatureFacadeContainer(
			ILiteContainer container,
			IEagerObjectsInitializer eagerObjectsInitializer,
			WatchdogContainer watchdogContainer)
			: base(container)
		{
			IAntispamFeatureContainer innerContainer;
			// The choice is made once, during construction, and is not reconsidered afterwards.
			if (Configuration.SecurityForExchange.DeploymentInformationExtension.IsComponentInstalled(watchdogContainer.StartupContainer.DeploymentInformation(), "Antispam"))
			{
				innerContainer = new AntispamFeatureContainer(container, eagerObjectsInitializer, watchdogContainer);
			}
			else
			{
				innerContainer = new AntispamFeatureContainerStub(container, watchdogContainer);
			}
			AntispamFeatureContainer = innerContainer;
		}

		public IAntispamFeatureContainer AntispamFeatureContainer { get; private set; }
	}
}
