/*
 * Chooses which antivirus feature container to build from the deployment information: the full
 * AntivirusFeatureContainer when the Antivirus component is installed, otherwise
 * AntivirusFeatureContainerStub. The choice is made once in the constructor and exposed through
 * AntivirusFeatureContainer.
 */
using Configuration.SecurityForExchange;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Configuration.DeploymentInformation;
using Renvilia.Containers.Watchdog;

namespace Renvilia.Containers.Antivirus
{
	public sealed class AntivirusFeatureFacadeContainer: LiteContainerBase
	{
		public AntivirusFeatureFacadeContainer(
			ILiteContainer container,
			IEagerObjectsInitializer eagerObjectsInitializer,
			WatchdogContainer watchdogContainer,
			IAntivirusCommonUpdaterContainer antivirusCommonUpdaterContainer)
			: base(container)
		{
			var deploymentInformation = watchdogContainer.StartupContainer.DeploymentInformation();

			IAntivirusFeatureContainer antivirusFeatureContainer;

			if (deploymentInformation.IsComponentInstalled("Antivirus"))
			{
				// The AntivirusEws check becomes vsapiFeatureIsPresent, so VSAPI parts are built
				// only when both components are installed.
				antivirusFeatureContainer =
					new AntivirusFeatureContainer(
						container,
						eagerObjectsInitializer,
						watchdogContainer,
						antivirusCommonUpdaterContainer,
						deploymentInformation.IsComponentInstalled("AntivirusEws"));
			}
			else
			{
				antivirusFeatureContainer = new AntivirusFeatureContainerStub(container, watchdogContainer);
			}

			this.AntivirusFeatureContainer = antivirusFeatureContainer;
		}

		public IAntivirusFeatureContainer AntivirusFeatureContainer { get; private set; }
	}
}
